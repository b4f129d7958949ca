/*
 * Fills and refreshes the shared-measures and future-measures grids, sets up the Gantt scheduler
 * and its DPI-dependent fonts, handles closing the window, and wraps loading and saving of
 * projects and templates. Both grids are rebuilt from _data each time in the same way: the rows
 * are cleared, a list is built through LogicSiGeItemProjekt, items that fail FilterFits are
 * skipped, each row is filled through SetRowCommon, and the rows are formatted. Selection changes,
 * drags and pastes end in CallSiGeDetailsForm or a grid rebuild. The _suspendRowChanged flag lets
 * code refresh the grids without reopening the details form. Closing runs FormSiGe_FormClosing and
 * then LeaveApplication, which can save the project first and can cancel the close. File
 * operations are dispatched by DoFileOperationCoreAsync, and successful saves clear IsDirty and
 * run ProjectSaved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.AvaText;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config.Output;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AzfExtractor;
using Baukoordination.FileOperations;
using Baukoordination.Properties;
using Baukoordination.UiControls;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using DevXWords;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using Baukoordination.DataTypes;
using LanbeVio.DataTypes.Project;
using DevExpress.XtraScheduler.Drawing;

namespace Baukoordination
{
    public partial class FormSiGe : AvaForm
    {
        #region Form

        #region Form Data Grid

        #region Main

        /// <summary>
        /// Reopens the details form for the newly selected main row, unless a programmatic refresh
        /// has set _suspendRowChanged. The last argument passes whether the details form is
        /// currently being edited.
        /// </summary>
        private void AvaDataGridViewMassnahmenSiGeOnSelectedRowChanged(object sender, EventArgs e)
        {
            if (_suspendRowChanged)
            {
                return;
            }

            // The property pattern is false when _formSiGeDetails is null, so a missing details
            // form counts as not in edit mode.
            CallSiGeDetailsForm(dataGridViewMassnahmenSiGe.SelectedIndex, ItemSource.Main, true, _formSiGeDetails is { IsInEditMode: true });
        }

        #endregion

        #region Gemeinsam

        /// <summary>
        /// The hidden Typ column drives the formatting rules in the last steps, and the hidden Id
        /// column is the key for single selection. The BT column's width uses the same
        /// SchedulerDayScaleWidth constant as the scheduler's day scale.
        /// </summary>
        private void InitDataGridViewMassnahmenGemeinsam()
        {
            dataGridViewMassnahmenGemeinsam.InitDataTable(Dc.ConfigPrg.UiPSiGe);
            dataGridViewMassnahmenGemeinsam.InitDataColumns("Id", "Typ", "T", "BT", "Nr", "Text", "Firma");
            dataGridViewMassnahmenGemeinsam.SetHiddenColumn("Id");
            dataGridViewMassnahmenGemeinsam.SetHiddenColumn("Typ");
            dataGridViewMassnahmenGemeinsam.SetHiddenColumn("T");
            dataGridViewMassnahmenGemeinsam.SetColumn("BT", Resources.FormSiGe_GemeinsamColBauteil, AvaDataType.ALPHA, SchedulerDayScaleWidth, false, true);
            dataGridViewMassnahmenGemeinsam.SetColumn("Nr", Resources.FormSiGe_GemeinsamColNumber, AvaDataType.ALPHA, 80, false, true);
            dataGridViewMassnahmenGemeinsam.SetColumn("Text", Resources.FormSiGe_GemeinsamColText, AvaDataType.ALPHA, 200, true, true);
            dataGridViewMassnahmenGemeinsam.SetColumn("Firma", Resources.FormSiGe_GemeinsamColFirma, AvaDataType.ALPHA, 120, true, true);
            dataGridViewMassnahmenGemeinsam.SetSingleSelect("Id");
            dataGridViewMassnahmenGemeinsam.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiPSiGe.GridSiGeFormattingSettings);
            dataGridViewMassnahmenGemeinsam.SetNoDataLabel(Resources.FormSiGe_DataGridGemeinsamNoData);
        }

        /// <summary>
        /// Rows are cleared before the empty check, so a project with no items leaves an empty grid
        /// that shows the no-data label. The early return comes before BeginLoadData, so no load is
        /// left open.
        /// </summary>
        private void SetDataGridGemeinsameMaßnahmen()
        {
            dataGridViewMassnahmenGemeinsam.DataTable.Rows.Clear();

            if (_data.ProjectItems.Count == 0)
            {
                return;
            }

            // The Bauteil column is shown only when all Bauteile are shown together.
            dataGridViewMassnahmenGemeinsam.SetColumnVisibility("BT", _data.BauteileUnited);

            dataGridViewMassnahmenGemeinsam.DataTable.BeginLoadData();

            // In united mode the merged list of all Bauteile is passed with no Bauteil
            // restriction. Otherwise the raw project items are passed with the selected Bauteil.
            var massnahmenGemeinsam = LogicSiGeItemProjekt.CreateGemeinsamSiGeItems(_data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedSiGeList(_data.ProjectItems) : _data.ProjectItems, _data.BauteileUnited ? null : _data.SelectedBauteil);

            // A counted loop is used because the row Id is the item's position in
            // massnahmenGemeinsam, not the item's own Id. For example, position 7 becomes "0007".
            // Filtered-out items leave gaps, so rows can read 0000, 0002 and so on.
            for (var i = 0; i < massnahmenGemeinsam.Count; i++)
            {
                if (!FilterFits(massnahmenGemeinsam[i], filterControl))
                {
                    continue;
                }

                var dataRow = dataGridViewMassnahmenGemeinsam.DataTable.NewRow();
                SetRowCommon(dataRow, i.ToString("0000"), massnahmenGemeinsam[i]);

                // Overwrites the Bauteil cell that SetRowCommon filled, so the cell stays blank
                // for every content type other than Leistung.
                if (massnahmenGemeinsam[i].CTyp != SiGeItem.ContentType.Leistung)
                {
                    dataRow["BT"] = "";
                }

                // Only main project items supply the company in charge. Other items keep the Firma
                // value that SetRowCommon left.
                if (massnahmenGemeinsam[i] is SiGeItemProjektMain sigp)
                {
                    dataRow["Firma"] = sigp.GetCompanyInCharge.ToString();
                }

                dataGridViewMassnahmenGemeinsam.DataTable.Rows.Add(dataRow);
            }

            // Loading ends before PerformFormat, so the formatting rules see every added row.
            dataGridViewMassnahmenGemeinsam.DataTable.EndLoadData();

            dataGridViewMassnahmenGemeinsam.PerformFormat();
        }

        #endregion

        #region Future

        /// <summary>
        /// Besides the columns, this hooks up the drag and selection handlers. Multi-select is
        /// keyed by the hidden Index column, which holds each item's Index. The drag and paste
        /// handlers turn grid rows back into items through GetIndex. BT starts hidden, and
        /// SetDataGridMassnahmenZukunft shows it in united mode.
        /// </summary>
        private void InitDataGridViewMassnahmenZukunft()
        {
            dataGridViewMassnahmenZukunft.DragOperation += AvaDataGridViewMassnahmenZukunftOnDragOperation;
            dataGridViewMassnahmenZukunft.SelectedRowChanged += AvaDataGridViewMassnahmenZukunftOnMultiSelectChanged;

            dataGridViewMassnahmenZukunft.InitDataTable(Dc.ConfigPrg.UiPSiGe);
            dataGridViewMassnahmenZukunft.InitDataColumns("Index", "Id", "Typ", "T", "BT", "Nr", "Text");

            dataGridViewMassnahmenZukunft.SetMultiSelect("Index");
            dataGridViewMassnahmenZukunft.SetHiddenColumn("Index");
            dataGridViewMassnahmenZukunft.SetHiddenColumn("Id");
            dataGridViewMassnahmenZukunft.SetHiddenColumn("Typ");
            dataGridViewMassnahmenZukunft.SetHiddenColumn("T");
            dataGridViewMassnahmenZukunft.SetColumn("BT", Resources.FormSiGe_FutureColBt, AvaDataType.ALPHA, SchedulerDayScaleWidth, false, true);
            dataGridViewMassnahmenZukunft.SetColumnVisibility("BT", false);
            dataGridViewMassnahmenZukunft.SetColumn("Nr", Resources.FormSiGe_FutureColNr, AvaDataType.ALPHA, 80, false, true);
            dataGridViewMassnahmenZukunft.SetColumn("Text", Resources.FormSiGe_FutureColText, AvaDataType.ALPHA, 200, true, true);

            // Rows are dragged by the Text column, and IsDragAllowed decides whether a drag may
            // start.
            dataGridViewMassnahmenZukunft.InitDragAndDrop("Text", IsDragAllowed, true);
            dataGridViewMassnahmenZukunft.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiPSiGe.GridSiGeFormattingSettings);
            dataGridViewMassnahmenZukunft.SetNoDataLabel(Resources.FormSiGe_DataGridFutureNoData);
        }

        /// <summary>
        /// With keepSelection the grid state is stored before the rows are cleared and restored
        /// after formatting, so the selection survives the rebuild. A non-empty newIndex replaces
        /// the stored index so that a given row, such as a just-inserted item, becomes selected
        /// instead.
        /// </summary>
        private void SetDataGridMassnahmenZukunft(bool keepSelection, string newIndex = null)
        {
            AvaDataGridUserState userState = null;

            if (keepSelection)
            {
                userState = dataGridViewMassnahmenZukunft.StoreUserState(AvaDataGridUserState.RMode.CIndexDelta);
                if (!string.IsNullOrEmpty(newIndex))
                {
                    userState.StoredIndex = newIndex;
                }
            }

            dataGridViewMassnahmenZukunft.SetColumnVisibility("BT", _data.BauteileUnited);

            dataGridViewMassnahmenZukunft.DataTable.Rows.Clear();
            // The united map is rebuilt on every refresh and is null outside united mode, so the
            // grid never keeps a map from an earlier mode.
            _massnahmeUniteMap = _data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedMap(_data.ProjectItemsFuture) : null;
            dataGridViewMassnahmenZukunft.SetUnited(_massnahmeUniteMap);
            dataGridViewMassnahmenZukunft.DataTable.BeginLoadData();

            // Both branches sort by SortId. Outside united mode the list is limited to the
            // selected Bauteil's index, or null is passed when no Bauteil is selected.
            var sigList = _data.BauteileUnited
                ? LogicSiGeItemProjekt.GetUnitedSiGeList(_data.ProjectItemsFuture).GetListBySortId()
                : LogicSiGeItemProjekt.GetBauteilList(_data.ProjectItemsFuture, _data.SelectedBauteil == null ? null : [_data.SelectedBauteil.Index]).GetListBySortId();

            foreach (var si in sigList)
            {
                if (!FilterFits(si, filterControl))
                {
                    continue;
                }

                var dataRow = dataGridViewMassnahmenZukunft.DataTable.NewRow();
                // Unlike the shared grid, the row Id here is the item's own Id, for example Id 12
                // gives "0012". The Index column stores the item's Index for GetIndex.
                SetRowCommon(dataRow, si.Id.ToString("0000"), si);
                dataRow["Index"] = si.Index;
                dataGridViewMassnahmenZukunft.DataTable.Rows.Add(dataRow);
            }

            dataGridViewMassnahmenZukunft.DataTable.EndLoadData();
            dataGridViewMassnahmenZukunft.PerformFormat();

            if (keepSelection && userState != null)
            {
                dataGridViewMassnahmenZukunft.RestoreUserState(userState);
            }
        }

        /// <summary>
        /// Dragging is refused in united mode and when the first dragged row's item is not a future
        /// item. Otherwise all selected items are moved next to the neighbouring row's item, and
        /// then the UI and the details form are refreshed.
        /// </summary>
        private void AvaDataGridViewMassnahmenZukunftOnDragOperation(object sender, DragHandlerEventArgs e)
        {
            if(_data.BauteileUnited)
            {
                return;
            }

            var si = dataGridViewMassnahmenZukunft.GetIndex(e.SelectedRows.First());
            if (_data.ProjectItemsFuture[si] is not SiGeItemProjektZukunft)
            {
                return;
            }

            // The target is the item shown in the grid row next to the first selected row in the
            // drag direction. For example, row 3 with direction -1 targets the item in grid row 2.
            var targetRow = e.SelectedRows.First() + e.Direction;
            // Stops a drag past the first or last row, for example row 0 with direction -1, or the
            // last row with +1.
            if (targetRow < 0 || targetRow >= dataGridViewMassnahmenZukunft.DataTable.Rows.Count)
            {
                return;
            }

            // Despite its name, this holds the target item itself, looked up through the
            // grid-to-collection index.
            var targetId = _data.ProjectItemsFuture[dataGridViewMassnahmenZukunft.GetIndex(targetRow)];

            var itemsToMove = new List<SiGeItemProjekt>();
            foreach (var rowIndex in e.SelectedRows)
            {
                // A row index of -1 stands for no row and is skipped, so only real rows are
                // collected.
                if (rowIndex == -1)
                {
                    continue;
                }

                itemsToMove.Add(_data.ProjectItemsFuture[dataGridViewMassnahmenZukunft.GetIndex(rowIndex)]);
            }

            // MoveCopy receives the items, the target item and the direction, and reorders
            // ProjectItemsFuture in place. The grid is only updated by the refresh that follows.
            _data.ProjectItemsFuture.MoveCopy(itemsToMove, targetId, e.Direction);

            // The section is refreshed first so that the grid's SelectedIndex reflects the new
            // order before the details form is reloaded.
            SetCurrentUiSection(true);
            CallSiGeDetailsForm(dataGridViewMassnahmenZukunft.SelectedIndex, ItemSource.Zukunft, true, _formSiGeDetails is { IsInEditMode: true });
        }

        /// <summary>
        /// Cut changes nothing yet. It remembers the selected indexes and marks the next paste as a
        /// move. It is ignored in united mode, like copy and paste.
        /// </summary>
        private void dataGridViewMassnahmenZukunft_CutKeyPressed(object sender, EventArgs e)
        {
            if(_data.BauteileUnited)
            {
                return;
            }

            SelectCurrentIndexes();
            _recentModeHotKey = FormSiGeVerschiebenKopieren.Mode.Verschieben;
        }

        /// <summary>
        /// Like cut, copy only records the selection and sets the mode, here to copy, for the next
        /// paste.
        /// </summary>
        private void dataGridViewMassnahmenZukunft_CopyKeyPressed(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }

            SelectCurrentIndexes();
            _recentModeHotKey = FormSiGeVerschiebenKopieren.Mode.Kopieren;
        }

        /// <summary>
        /// Paste uses the indexes and mode remembered by the last cut or copy. The target is the
        /// item at the grid's selected index in the current future collection, and nothing happens
        /// if that index is not in the collection.
        /// </summary>
        private void dataGridViewMassnahmenZukunft_PasteKeyPressed(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }

            var col = GetCurrentPositionCol(FormSiGe.ItemSource.Zukunft);
            if (col.Contains(dataGridViewMassnahmenZukunft.SelectedIndex))
            {
                var targetPosition = col[dataGridViewMassnahmenZukunft.SelectedIndex];
                ProcessMoveCopy(targetPosition, _recentSelectedIndexes, _recentModeHotKey);
                // The grid is rebuilt with the selection kept, and focus is returned so further
                // hotkeys reach the grid.
                SetDataGridMassnahmenZukunft(true);
                dataGridViewMassnahmenZukunft.Focus();
            }
        }

        /// <summary>
        /// Same rule as the main grid: programmatic refreshes set _suspendRowChanged so they don't
        /// reopen the details form.
        /// </summary>
        private void AvaDataGridViewMassnahmenZukunftOnMultiSelectChanged(object sender, EventArgs e)
        {
            if (_suspendRowChanged)
            {
                return;
            }

            CallSiGeDetailsForm(dataGridViewMassnahmenZukunft.SelectedIndex, ItemSource.Zukunft, true, _formSiGeDetails is { IsInEditMode: true });
        }

        #endregion

        #region Scheduler

        /// <summary>
        /// The scheduler is configured only on Windows. It shows a Gantt view grouped by resource,
        /// with resource headers, "more" buttons and navigation buttons hidden and fixed cell
        /// heights.
        /// </summary>
        private void InitScheduler()
        {
            if (!OperatingSystem.IsWindows())
            {
                return;
            }

            schedulerControl.ActiveViewType = SchedulerViewType.Gantt;
            schedulerControl.GroupType = SchedulerGroupType.Resource;
            schedulerControl.GanttView.ShowMoreButtons = false;
            schedulerControl.GanttView.CellsAutoHeightOptions.Enabled = false;
            schedulerControl.GanttView.ShowResourceHeaders = false;
            schedulerControl.GanttView.NavigationButtonVisibility = NavigationButtonVisibility.Never;

            // The default scales are replaced. Year and week are added but disabled, so month and
            // day are the visible scales. The day width is scaled for the control's DPI.
            schedulerControl.GanttView.Scales.Clear();
            schedulerControl.GanttView.Scales.AddRange(
            new TimeScale[]
            {
                new TimeScaleYear { Enabled = false },
                new TimeScaleMonth(),
                new TimeScaleWeek { Enabled = false },
                new TimeScaleDay { Width = AvaLayout.Scale(SchedulerDayScaleWidth, schedulerControl) }
            });

            schedulerControl.OptionsView.ToolTipVisibility = ToolTipVisibility.Always;

            // Applies fonts and the day width right away, so the first display doesn't wait for a
            // DPI change.
            ApplySchedulerDpiLayout();
        }

        /// <summary>
        /// After the base layout, the template panel's minimum width is rescaled from 360 logical
        /// units and the scheduler's fonts and day width are refreshed for the new DPI.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            splitContainerVorlageMain.Panel1MinSize = AvaLayout.Scale(360, this);
            ApplySchedulerDpiLayout();
        }

        /// <summary>
        /// Returns at once if the scheduler does not exist yet or is already disposed. This lets
        /// the DPI hook call it at any point in the form's life.
        /// </summary>
        private void ApplySchedulerDpiLayout()
        {
            if (schedulerControl == null || schedulerControl.IsDisposed)
            {
                return;
            }

            var schedulerFont = AvaLayout.GetStandardTextFont(schedulerControl);

            schedulerControl.Font = schedulerFont;
            ApplySchedulerAppearanceFont(schedulerControl.Appearance.HeaderCaption, schedulerFont);
            ApplySchedulerAppearanceFont(schedulerControl.Appearance.AdditionalHeaderCaption, schedulerFont);
            ApplySchedulerAppearanceFont(schedulerControl.Appearance.AlternateHeaderCaption, schedulerFont);
            ApplySchedulerAppearanceFont(schedulerControl.Appearance.ResourceHeaderCaption, schedulerFont);
            ApplySchedulerAppearanceFont(schedulerControl.Appearance.TabHeader, schedulerFont);
            schedulerControl.DateNavigationBar.Panel.Font = schedulerFont;

            // The day scale's width was set in InitScheduler for the DPI of that time, so it is
            // scaled again from the same constant.
            foreach (var scale in schedulerControl.GanttView.Scales)
            {
                if (scale is TimeScaleDay)
                {
                    scale.Width = AvaLayout.Scale(SchedulerDayScaleWidth, schedulerControl);
                }
            }
        }

        /// <summary>
        /// DevExpress appearances use their Font only when Options.UseFont is set, so both are set
        /// together.
        /// </summary>
        private static void ApplySchedulerAppearanceFont(AppearanceObject appearance, System.Drawing.Font font)
        {
            appearance.Font = font;
            appearance.Options.UseFont = true;
        }

        #endregion Scheduler

        #endregion Form Data Grid

        #region Plan

        #region Form Events

        /// <summary>
        /// Sub forms are closed here only if the form closes while IsLoading is still set, before
        /// the base class raises FormClosed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (IsLoading)
            {
                CloseAllSubForms();
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Closing is refused outright while a file operation runs. When CloseDirtyTemplate returns
        /// false the handler returns without changing e.Cancel and skips the remaining steps.
        /// </summary>
        private void FormSiGe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_fileOperationInProgress)
            {
                e.Cancel = true;
                return;
            }

            if (!CloseDirtyTemplate())
            {
                return;
            }

            CloseAllSubForms();

            // Splitter positions are written into the machine configuration before
            // LeaveApplication, which saves the runtime environment.
            MachineConfig.SaveSplitterLocation(splitContainerVorlageMain, out Dc.ConfigMch.SlSiGeVorlageMain);
            MachineConfig.SaveSplitterLocation(splitContainerMainBauzeit, out Dc.ConfigMch.SlSiGeBauzeit);

            // Asks about unsaved changes with the application-exit mode. A cancel set by
            // LeaveApplication is passed on to the closing event.
            var args = new LeaveApplicationEventArgs(ProgramCloseMode.ApplicationExit, true);
            LeaveApplication(this, args);

            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// _isInLeaveEvent blocks re-entry. When another sender triggers this method, the Close()
        /// at the end raises FormClosing, which calls back here with the flag still set and returns
        /// at once, so that close goes through. Every path that cancels or returns early resets the
        /// flag.
        /// </summary>
        private void LeaveApplication(object sender, LeaveApplicationEventArgs e)
        {
            if (_isInLeaveEvent)
            {
                return;
            }

            _isInLeaveEvent = true;

            timerAutosave.Stop();

            var ae = new AvaError(Resources.FormSiGe_LeaveApplicationTitle);
            if (e.AskSaveChanges)
            {
                // A null result leads to a save attempt and false cancels the close. Any other
                // value continues without saving.
                var savePlan = _fhSiGe.CloseDirtyProject(ae);
                if (savePlan == null)
                {
                    var aeSave = new AvaError(Resources.FormSiGe_ProjectSaveTitle);
                    // Pumps messages until the save has finished; a failed or cancelled save keeps
                    // the window open.
                    var save = SaveProjectFile(aeSave);
                    // The handler is synchronous, so the save task is driven by pumping window
                    // messages instead of awaiting it. Once IsCompleted is true, reading
                    // save.Result does not block.
                    while (!save.IsCompleted)
                    {
                        Application.DoEvents();
                    }
                    aeSave.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Resources.FormSiGe_ProjectSaveSuccess, Resources.FormSiGe_ProjectSaveError);
                    if (!save.Result)
                    {
                        e.Cancel = true;
                        _isInLeaveEvent = false;
                        return;
                    }
                }
                else if (savePlan == false)
                {
                    e.Cancel = true;
                    _isInLeaveEvent = false;
                    return;
                }
            }

            // The runtime environment is saved on every path that gets this far, whether the
            // project was saved or not.
            FileHandlerSiGe.SaveRuntimeEnvironmentSiGe(Dc, ae);
            ae.ShowReportWhenError(Dc, Resources.FormSiGe_SaveEnvironmentError);

            // Maps the close mode to the dialog result: ProgramNew gives Retry and EnvLoad gives
            // Abort. Other modes leave DialogResult unchanged.
            if (e.CloseMode == ProgramCloseMode.ProgramNew)
            {
                DialogResult = DialogResult.Retry;
            }
            else if (e.CloseMode == ProgramCloseMode.EnvLoad)
            {
                DialogResult = DialogResult.Abort;
            }

            // When FormClosing is the caller, the window is already closing, so only the flag is
            // reset. A cancelled leave also stops here. For example, a call from the options form
            // reaches Close().
            if (sender == this || e.Cancel)
            {
                _isInLeaveEvent = false;
                return;
            }

            Close();
        }

        #endregion

        #region Form Control Events

        /// <summary>
        /// Only appointment tooltips in the standard tooltip style are changed. They get an
        /// information icon and the appointment's description as text.
        /// </summary>
        private void toolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (!OperatingSystem.IsWindows() || sender is not ToolTipController { ActiveObject: AppointmentViewInfo appt })
            {
                return;
            }

            if (toolTipController.ToolTipType == ToolTipType.Standard)
            {
                e.IconType = ToolTipIconType.Information;
                e.ToolTip = appt.Description;
            }
        }

        #endregion

        #region Form User Interface

        /// <summary>
        /// Showing the template collapses nothing, and hiding it collapses the left panel of the
        /// template splitter.
        /// </summary>
        private void SetTemplateLayout(bool set)
        {
            splitContainerVorlageMain.Panel1Collapsed = !set;
        }

        /// <summary>
        /// Collapses or shows the construction-time panel and toggles the time columns to match.
        /// The Aktiv column also requires the corresponding view menu item to be checked.
        /// </summary>
        private void SetBauzeitLayout(bool set)
        {
            splitContainerMainBauzeit.Panel2Collapsed = !set;

            dataGridViewMassnahmenSiGe.SetColumnVisibility("Aktiv", menuAnsichtZeigeEinAus.Checked && set);
            dataGridViewMassnahmenSiGe.SetColumnVisibility("Start", set);
            dataGridViewMassnahmenSiGe.SetColumnVisibility("Dauer", set);
            dataGridViewMassnahmenSiGe.SetColumnVisibility("Ende", set);
        }

        #endregion

        #region FormSiGe Events

        /// <summary>
        /// Takes an edited item from the details form back into the data. In the future module, the
        /// item at the old item's Index is replaced and the list renumbered. In the main module
        /// with united Bauteile, every related position in other Bauteile is updated. Without
        /// united Bauteile, the single item is replaced and indexes are recomputed.
        /// </summary>
        private void FormNewOnUpdatePosition(object sender, EventArgsTypedUpdate<SiGeItemProjekt> e)
        {
            if (Modul == Module.MassnahmenZukunft)
            {
                _data.ProjectItemsFuture[e.ExistingValue.Index] = e.NewValue;
                _data.ProjectItemsFuture.ReNumberList();
            }
            else
            {
                if (_data.BauteileUnited)
                {
                    foreach (var bu in LogicSiGeItemProjekt.GetRelatedPositions(_data.ProjectItems, e.ExistingValue))
                    {
                        if (_data.ProjectItems[bu.Index] is SiGeItemProjektMain mb && e.NewValue is SiGeItemProjektMain ms)
                        {
                            mb.Update(ms);
                            // Each related main item gets only the construction-time entries whose
                            // BauteilIndex equals its own Bauteil number. For example, if the new
                            // value holds entries for Bauteile 1 and 2, the item for Bauteil 2
                            // ends up with only the entry for 2.
                            mb.Bauzeit.Clear();

                            // Iterates a copy of the new value's entries. Each entry taken over
                            // has its Parent reset to the item that now holds it.
                            foreach (var bz in ms.Bauzeit.ToList())
                            {
                                if (bz.BauteilIndex == mb.Bauteil?.Nummer)
                                {
                                    bz.Parent = mb;
                                    mb.Bauzeit.Add(bz);
                                }
                            }
                        }
                        else
                        {
                            _data.ProjectItems[bu.Index].Update(e.NewValue);
                        }
                    }
                }
                else
                {
                    _data.ProjectItems[e.ExistingValue.Index] = e.NewValue;
                }

                _data.ProjectItems.UpdateIndex();
            }

            // The flag is set around the refresh so the selection changes it causes don't reopen
            // the details form, and it is cleared afterwards.
            _suspendRowChanged = true;
            SetCurrentUiSection(true);
            _suspendRowChanged = false;
        }



        private void FormOptionsOnUpdateDataGridMain(object sender, EventArgs e)
        {
            // After the options change, the current section is refreshed with the selection kept.
            SetCurrentUiSection(true);
        }

        private void FormOptionsOnLeaveApplication(object sender, LeaveApplicationEventArgs e)
        {
            // Close() runs the normal FormClosing path, so unsaved changes are still handled
            // there.
            Close();
        }

        #endregion

        #endregion

        #endregion

        #region File Operations

        /// <summary>
        /// Core of new, open, restore and template open; the caller guards against parallel
        /// operations and reports the result. The caller of New has already asked about saving
        /// the current plan. A restored project skips the save prompt, so does every call that
        /// doesn't say otherwise (the restore after the backup dialog).
        /// </summary>
        private async Task DoFileOperationCoreAsync(SiGeOperation sop, AvaError ae, ILoadOperationSiGe lop, bool restored = true)
        {
            // NewProject releases and clears the project file lock before resetting the content.
            // RestoreProject calls ProjectLoaded only when the restore succeeds.
            switch (sop)
            {
                case SiGeOperation.NewProject:
                    Dc.SiGeFileLock?.Close();
                    Dc.SiGeFileLock = null;
                    _data.ResetContent(ae);
                    ProjectLoaded();
                    break;

                case SiGeOperation.LoadProject:
                    // A load that failed has already emptied the plan, so the window shows it empty.
                    if (await OpenProjectFile(lop, ae, restored) || !ae.IsSuccessful())
                    {
                        ProjectLoaded();
                    }
                    break;

                case SiGeOperation.RestoreProject:
                    if (RestoreProject(ae))
                    {
                        ProjectLoaded();
                    }
                    break;

                // Does nothing when the current module has no template slot. Without a load
                // operation the user picks the file in a dialog. With one, the template is
                // unloaded and loaded from that operation directly.
                case SiGeOperation.OpenTemplate:
                    var template = GetCurrentTemplate();
                    if (template == null)
                    {
                        break;
                    }

                    bool loaded;
                    if (lop == null)
                    {
                        loaded = OpenTemplateFileDialog(template);
                    }
                    else
                    {
                        UnloadTemplate(false, template);
                        loaded = _fhSiGe.LoadSiGeFile(lop, template, ae);
                    }

                    // TemplateLoaded runs only after a successful load. A failed load leaves the
                    // template unloaded.
                    if (loaded)
                    {
                        TemplateLoaded(template);
                    }
                    break;
            }
        }

        private async Task<bool> OpenProjectFile(ILoadOperationSiGe lop, AvaError ae, bool restored = false)
        {
            // Without a given load operation, the standard open dialog is used.
            lop ??= new FormSiGeOpenDialog(Dc, _data.SelectedLb, statusLabel, progressBar);

            // Only a non-restored load asks about the current plan. A null answer saves first and
            // aborts the open if saving fails, and false aborts it.
            if (!restored)
            {
                var saveProject = _fhSiGe.CloseDirtyProject(ae);
                if (saveProject == null)
                {
                    if (!await SaveProjectFile(ae))
                    {
                        return false;
                    }
                }
                else if (saveProject == false)
                {
                    return false;
                }
            }

            if (!_fhSiGe.LoadSiGeFile(lop, null, ae))
            {
                return false;
            }

            // A load that returns true can still have logged errors. In that case the result is
            // false.
            return ae.IsSuccessful();
        }

        private async Task<bool> SaveProjectFile(AvaError ae, bool autosave = false)
        {
            // The checkbox states are copied into the data before saving, so they are written to
            // the file.
            _data.BauzeitActivated = checkBoxBauzeit.Checked;
            _data.TemplateActivated = checkButtonTemplate.Checked;

            // && binds tighter than ||, so a default project goes to Save As only outside
            // autosave, while a restored project always does, autosave included.
            if (_data.IsDefaultProject() && !autosave || _data.FromRestore)
            {
                return await SaveProjectFileAs(ae);
            }

            // Das Projekt besteht bereits, wird die gleiche Datei gespeichert 
            var result = await _fhSiGe.SaveProject(new SaveFilePath(Globals.PathProjects, _data.GetProjectFilePath(false)), ae);
            if (result)
            {
                _data.IsDirty = false;
                ProjectSaved(ae);
            }
            
            // IsDirty is cleared whenever the file handler reports success, but the result is
            // false if errors were logged in ae along the way.
            return result && ae.IsSuccessful();
        }

        /// <summary>
        /// Always shows the save dialog. When saving fails without any logged error, such as a
        /// cancelled dialog, the report is hidden so no error message appears.
        /// </summary>
        private async Task<bool> SaveProjectFileAs(AvaError ae)
        {
            var result = await _fhSiGe.SaveProject(new FormSiGeSaveDialog(Dc, _data), ae);
            if (result)
            {
                _data.IsDirty = false;
                ProjectSaved(ae);
            }
            else if (ae.ErrorList.Count == 0)
            {
                ae.Hide = true;
            }

            return result && ae.IsSuccessful();
        }

        private void ProjectSaved(AvaError ae)
        {
            // Document tracking is re-initialised for the work path, the project is moved up the
            // recent list, and the title and recent-projects menu are refreshed.
            _data.DocumentTrack.Init(SiGeClass.SiGePathWork, ae);
            Dc.ConfigMch.AddOrUpdateRecentProject(_data.Id);
            UpdateFormTitle();
            HandleRecentProjectsMenu();
        }

        /// <summary>
        /// The current template is unloaded before the dialog opens, so a cancelled or failed load
        /// leaves the template empty. The return value is the result of the status/error report.
        /// </summary>
        private bool OpenTemplateFileDialog(SiGeTemplate template)
        {
            if (template == null)
            {
                return false;
            }

            UnloadTemplate(false, template);

            ILoadOperationSiGe fLoad = new LoadFileDialogAdapter(Dc, new OpenFileDialog
            {
                Filter = Resources.FormSiGe_FileFilter,
                InitialDirectory = Dc.ConfigSys.PathSiGe
            }, statusLabel, progressBar);

            var ae = new AvaError("SiGePlan-Vorlage laden");
            if (!_fhSiGe.LoadSiGeFile(fLoad, template, ae))
            {
                return false;
            }

            return ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Resources.FormSiGe_TemplateOpenSuccess, Resources.FormSiGe_TempalteOpenError);
        }

        /// <summary>
        /// The current template is always unloaded first. An empty or null path therefore only
        /// unloads it. Otherwise the load result is reported in the status line or as an error.
        /// </summary>
        private void OpenTemplatePath(string path, SiGeTemplate template)
        {
            UnloadTemplate(false, template);

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            ILoadOperationSiGe fLoad = new LoadFilePathSiGe(Dc, Dc.Project, _data.SelectedLb, path, statusLabel, progressBar);

            var ae = new AvaError("SiGePlan-Vorlage laden");
            _fhSiGe.LoadSiGeFile(fLoad, template, ae);
            ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Resources.FormSiGe_TemplateOpenSuccess, Resources.FormSiGe_TempalteOpenError);
        }

        /// <summary>
        /// Saves the current project as a template. The future module writes the future template
        /// mode, and every other module writes the project template mode.
        /// </summary>
        private async Task SaveProjektAsTemplate(AvaError ae)
        {
            var fSave = new SaveFileDialogAdapter(new SaveFileDialog
            {
                Filter = Resources.FormSiGe_FileFilterSave,
                InitialDirectory = Globals.PathSiGe
            });

            await _fhSiGe.SaveSiGeFile(fSave, Modul == Module.MassnahmenZukunft ? FileHandlerSiGe.SiGeSaveMode.TemplateFuture : FileHandlerSiGe.SiGeSaveMode.TemplateProject, ae);
        }

        #endregion

        #region Aid Functions

        private void UpdateFormTitle()
        {
            // The title is the form title resource followed by the project's Id, with the standard
            // suffix appended.
            Text = $"{Resources.FormSiGe_FormTitle} {_data.Id}";
            AddTitleSuffix();
        }

        private void CallDevXWords(RichTextDocumentType dt, RichTextDocumentTarget printOutputType)
        {
            // The editor is disposed when the method ends. The plan is marked dirty only if the
            // document was saved in the editor.
            using var doc = new RichEditMain(Dc);
            doc.ShowDocument(dt, printOutputType);
            if (doc.DocumentSaved)
            {
                _data.IsDirty = true;
            }
        }

        private static SiGeItem.DataType ModuleToDataType(Module modul)
        {
            // Only the two measures modules have a data type, and every other module maps to None.
            return modul switch
            {
                Module.MassnahmenSiGe => SiGeItem.DataType.Main,
                Module.MassnahmenZukunft => SiGeItem.DataType.Future,
                _ => SiGeItem.DataType.None
            };
        }

        /// <summary>
        /// Gibt die zuletzt genutze Vorlage in Abhängigkeit vom momentan ausgewählten Modul zurück.
        /// </summary>
        public SiGeTemplate GetCurrentTemplate()
        {
            // Returns null for modules other than the two measures modules.
            if (Modul == Module.MassnahmenSiGe)
            {
                return _data.TemplateSiGe;
            }

            if (Modul == Module.MassnahmenZukunft)
            {
                return _data.TemplateSiGeZukunft;
            }

            return null;
        }

        private SiGeItemProjektCollection GetCurrentPositionCol(Module module)
        {
            // Only the future module maps to the Zukunft source. Every other module, including
            // those that ModuleToDataType maps to None, falls back to Main.
            return GetCurrentPositionCol(module == Module.MassnahmenZukunft ? ItemSource.Zukunft : ItemSource.Main);
        }

        #endregion
    }
}

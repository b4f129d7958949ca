/*
 * Builds, refills and handles the grids of the SiGe form: a selection list of template positions
 * and the Massnahmenplan list of project positions with their Bauzeit appointments.
 * SetCurrentUiSection picks the grid of the active tab and refills it, and the fill methods can
 * store and restore the user's selection around the rebuild. Edits in the plan grid flow back into
 * _data.ProjectItems: date changes, bulk operations on related positions, the Aktiv checkbox and
 * drag, cut, copy and paste moves. When _data.BauteileUnited is set, several project positions
 * share one grid row through _massnahmeUniteMap, and moving rows is blocked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Common;
using DevExpress.XtraScheduler.Services;
using DevExpress.XtraScheduler.Services.Implementation;
using DevExpress.XtraScheduler.Services.Internal;
using Baukoordination.DataTypes;
using Baukoordination.UiControls;
// ReSharper disable ArrangeObjectCreationWhenTypeEvident

namespace Baukoordination;

public partial class FormSiGe : AvaForm
{
    /// <summary>
    /// Refills only the grid of the tab that is currently selected. keepSelection and newIndex
    /// reach the Massnahmenplan and Zukunft grids, but the united tab ignores them. _formIsLoading
    /// is raised for the whole refill and cleared at the end.
    /// </summary>
    private void SetCurrentUiSection(bool keepSelection = true, string? newIndex = null)
    {
        SetEditingAvailability();
        _formIsLoading = true;

        if (tabControl.SelectedTab == tabPageMain)
        {
            SetDataGridMassnahmenplan(keepSelection, newIndex: newIndex);
            // Navigate to begin of Bauzeit
            if (OperatingSystem.IsWindows())
            {
                SiGeBauzeitItemCollection bauzeit = GetBauzeit(_data.ProjectItems);
                DateTime startDate = bauzeit.GetStartDate().ToDateTime();
                // The scheduler is moved only when its start lies before the Bauzeit start or
                // after its end. A view already inside the Bauzeit keeps its scroll position, and
                // one outside it jumps to the start.
                if (schedulerControl.Start < startDate || schedulerControl.Start > bauzeit.GetEndDate().ToDateTime())
                {
                    schedulerControl.GoToDate(startDate);
                }
            }
        }
        else if (tabControl.SelectedTab == tabPageUnited)
            SetDataGridGemeinsameMaßnahmen();
        else if (tabControl.SelectedTab == tabPageZukuenftige)
            SetDataGridMassnahmenZukunft(keepSelection, newIndex: newIndex);

        _formIsLoading = false;
    }

    /// <summary>
    /// An empty filter matches every position. Otherwise the filter text must occur in Index or
    /// Text, compared case-insensitively under the current culture, so "gerüst" matches a Text of
    /// "Gerüst aufstellen".
    /// </summary>
    private static bool FilterFits(SiGeItemProjekt si, FilterControl filter)
    {
        if (string.IsNullOrEmpty(filter.Text)) return true;
        if (si.Index.Contains(filter.Text, StringComparison.CurrentCultureIgnoreCase)) return true;
        if (si.Text.Contains(filter.Text, StringComparison.CurrentCultureIgnoreCase)) return true;
        return false;
    }

    /// <summary>
    /// Fills the columns that every position row shares. Typ holds the enum name because the format
    /// rules are keyed on that text. T is "T" only when the position no longer equals its template,
    /// and empty otherwise.
    /// </summary>
    private static void SetRowCommon(DataRow dr, string id, SiGeItemProjekt sip)
    {
        dr["Id"]   = id;
        dr["Typ"]  = sip.CTyp.ToString();
        dr["T"]    = sip.TemplateEqual ? "" : "T";
        dr["BT"]   = sip.BauteilDisplay;
        dr["Nr"]   = sip.HierachicalNumber;
        dr["Text"] = sip.Text;
    }

    /// <summary>
    /// Refreshes the details form for the template row that is now selected. The status text is
    /// cleared only if the previous selection had several rows, so a single-row change does not
    /// wipe an unrelated message.
    /// </summary>
    private void AvaDataGridViewSelectionOnMultiSelectChanged(object sender, EventArgs e)
    {
        CallSiGeDetailsForm(dataGridViewSelection.SelectedIndex, ItemSource.Template, true);

        if (_prevSelectedRows > 1)
        {
            statusLabel.Text = "";
        }

        if (dataGridViewSelection.SelectedRowsMulti.Count > 1)
        {
            statusLabel.SendNonDecayMessage(string.Format(Properties.Resources.FormSiGe_XPositionsSelectedFromTemplate, dataGridViewSelection.SelectedRowsMulti.Count));
        }
            
        // Remembered for the next call, which decides from it whether the count message has to be
        // cleared.
        _prevSelectedRows = dataGridViewSelection.SelectedRowsMulti.Count;
    }
        

    /// <summary>
    /// These column names are the ones SetDataGridViewSelection writes into each row. Only Text
    /// stays visible; the other columns carry data for selection, formatting and drag.
    /// </summary>
    private void InitDataGridViewSelection()
    {
        // Initialisierung der Auswahlliste zum Hinzufügen neu er Positionen

        dataGridViewSelection.InitDataTable(Dc.ConfigPrg.UiPSiGe);
        dataGridViewSelection.InitDataColumns("Index", "Level", "T", "Id", "Typ", "Text");
        dataGridViewSelection.SetMultiSelect("Index", false);

        dataGridViewSelection.SetHiddenColumn("Index");
        dataGridViewSelection.SetHiddenColumn("T");
        dataGridViewSelection.SetHiddenColumn("Id");
        dataGridViewSelection.SetHiddenColumn("Typ");
        dataGridViewSelection.SetHiddenColumn("Level");
        // The Text column is at least five scheduler day widths wide.
        dataGridViewSelection.SetColumn("Text", Properties.Resources.FormSiGe_SelectionColText, AvaDataType.String, minWidth: SchedulerDayScaleWidth * 5, fillweight: true, isReadOnly: true);
        dataGridViewSelection.InitDragAndDrop("Text", IsDragAllowed, true);
        dataGridViewSelection.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiPSiGe.GridSiGeFormattingSettings);
        // T holds a TemplateInsertStatus name: red marks a template position already used in the
        // current Bauteil, orange-red one used only elsewhere.
        dataGridViewSelection.SetDgvFormatRules("T", [
            new AvaDgvCellFormattingSettings(TemplateInsertStatus.CurrentBt.ToString(), Color.Red),
            new AvaDgvCellFormattingSettings(TemplateInsertStatus.OtherBt.ToString(),   Color.OrangeRed)
        ]);
        dataGridViewSelection.SetNoDataLabel(Properties.Resources.FormSiGe_DataGridSelectionNoData);
        dataGridViewSelection.SelectedRowChanged += AvaDataGridViewSelectionOnMultiSelectChanged;
    }

    /// <summary>
    /// Rebuilds the template list and marks each entry with how it is already used in the project.
    /// Selection is stored by Id, so it survives the clear and refill.
    /// </summary>
    private void SetDataGridViewSelection(SiGeTemplate template, bool keepSelection)
    {
        AvaDataGridUserState? userState = null;
        if (keepSelection)
            userState = dataGridViewSelection.StoreUserState(AvaDataGridUserState.RMode.Id);

        dataGridViewSelection.DataTable.Rows.Clear();

        // In the MassnahmenZukunft module the used positions are compared against the template
        // source, in every other module against the project.
        SiGeItemProjektCollection cUsedSiGePositions = GetCurrentPositionCol(Modul == Module.MassnahmenZukunft ? ItemSource.Template : ItemSource.Projekt);

        // The empty key holds the indexes of all used positions regardless of Bauteil, and each
        // Bauteil Nummer gets its own list below. Example: index "1.2" used only under Bauteil
        // "B2" while the selector shows "B1" is missing from lookup["B1"] but present under the
        // empty key, so it becomes OtherBt.
        Dictionary<string, List<string>> usedIndexLookup = new()
        {
            [""]        = cUsedSiGePositions.Select(p => p.Index).ToList()
        };
            
        foreach (SiGeBauteil bt in  _data.Bauteile)
        {
            usedIndexLookup[bt.Nummer] = cUsedSiGePositions.Where(p => p.Bauteil?.Nummer == bt.Nummer).Select(p => p.Index).ToList();
        }
            
        // An unloaded template yields no rows, so the grid is left empty.
        foreach (SiGeItem sit in template.IsLoaded ? template.Positions.GetListBySortId() : [])
        {
            DataRow dr = dataGridViewSelection.DataTable.NewRow();
            dr["Index"] = sit.Index;
            // Id is zero-padded to four digits, e.g. 7 becomes "0007".
            dr["Id"]    = sit.Id.ToString("0000");

            dr["T"]     = TemplateInsertStatus.None.ToString();
            // With no Bauteil selected the empty key is used, so any use anywhere counts as
            // CurrentBt and OtherBt is never reached.
            string currentBtString = siGeBtSelector.Value != null ? siGeBtSelector.Value.Nummer : "";
            // TryGetValue covers a selected Bauteil whose Nummer is not among _data.Bauteile; such
            // a position can still become OtherBt through the empty key.
            if (usedIndexLookup.TryGetValue(currentBtString, out List<string>? currentBtIndexes) && currentBtIndexes.Contains(sit.Index))
            {
                dr["T"] = TemplateInsertStatus.CurrentBt.ToString();
            }
            else
            {
                if (usedIndexLookup[""].Contains(sit.Index))
                {
                    dr["T"] =  TemplateInsertStatus.OtherBt.ToString();
                }
            }

            dr["Typ"]   = sit.CTyp.ToString();
            dr["Level"] = sit.Level;
            dr["Text"]  = sit.Text;

            dataGridViewSelection.DataTable.Rows.Add(dr);
        }

        dataGridViewSelection.DataTable.EndLoadData();
        // Format rules are applied after all rows exist, because they colour by the Typ and T cell
        // values.
        dataGridViewSelection.PerformFormat();

        if (keepSelection && userState != null)
            dataGridViewSelection.RestoreUserState(userState);
    }

    /// <summary>
    /// Wires the plan grid's events to the handlers below and declares its columns. Start, Dauer
    /// and Ende are the only editable columns; the rest are read-only or hidden.
    /// </summary>
    private void InitDataGridViewMassnahmenplan()
    {
        // Initialisierung des Arbeitsplans

        dataGridViewMassnahmenSiGe.InitDataTable(Dc.ConfigPrg.UiPSiGe);

        dataGridViewMassnahmenSiGe.OperationPerformed  += AvaDataGridViewBauzeitOnOperationPerformed;
        dataGridViewMassnahmenSiGe.DataChanged         += AvaDataGridViewBauzeitOnAvaDataChanged;
        dataGridViewMassnahmenSiGe.ActiveRowChanged    += AvaDataGridViewBauzeitOnActiveRowChanged;
        dataGridViewMassnahmenSiGe.SelectedRowChanged  += AvaDataGridViewMassnahmenSiGeOnSelectedRowChanged;
        dataGridViewMassnahmenSiGe.DragOperation       += AvaDataGridViewMassnahmenOnDragOperation;
        dataGridViewMassnahmenSiGe.MultiBauzeitOperation += AvaDataGridViewMassnahmenSiGeOnMultiBauzeitOperation;
        dataGridViewMassnahmenSiGe.ErrorMessageThrown  += AvaDataGridViewMassnahmenSiGeOnErrorMessageThrown;
        dataGridViewMassnahmenSiGe.InitDataColumns("Aktiv".AsBool(), "Index", "M", "Id", "Typ", "T", "BT", "Nr", "Text", "Start","Dauer", "Ende");
        dataGridViewMassnahmenSiGe.SetCheckboxColumn("Aktiv");

        dataGridViewMassnahmenSiGe.SetHiddenColumn("Index");
        dataGridViewMassnahmenSiGe.SetHiddenColumn("M");
        dataGridViewMassnahmenSiGe.SetHiddenColumn("Id");
        dataGridViewMassnahmenSiGe.SetHiddenColumn("Typ");
        dataGridViewMassnahmenSiGe.SetHiddenColumn("T");

        // BT is shown only in united mode, where rows of several Bauteile appear together;
        // SetDataGridMassnahmenplan toggles it.
        dataGridViewMassnahmenSiGe.SetColumn("BT",    Properties.Resources.FormSiGe_MassnahmenColBauteil, AvaDataType.String, SchedulerDayScaleWidth, isReadOnly: true);
        dataGridViewMassnahmenSiGe.SetColumn("Nr",    Properties.Resources.FormSiGe_MassnahmenColNumber, AvaDataType.String, 80, isReadOnly: true);
        dataGridViewMassnahmenSiGe.SetColumn("Text",  Properties.Resources.FormSiGe_MassnahmenColText, AvaDataType.String, minWidth: 200, isReadOnly: true, fillweight: true);
        dataGridViewMassnahmenSiGe.SetColumn("Start", Properties.Resources.FormSiGe_MassnahmenColStartDate, AvaDataType.String, 85, false);
        dataGridViewMassnahmenSiGe.SetColumn("Dauer", Properties.Resources.FormSiGe_MassnahmenColDuration, AvaDataType.String, 80, false);
        dataGridViewMassnahmenSiGe.SetColumn("Ende",  Properties.Resources.FormSiGe_MassnahmenColEndDate, AvaDataType.String, 85, false);

        // Nach dem Editieren soll der Cursor springen
        dataGridViewMassnahmenSiGe.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
        {
            ["Start"] = new("Start", "Dauer", false),
            ["Dauer"] = new("Dauer", "Start", true, "M"),
            ["Ende"]  = new("Ende", "Dauer", false)
        };


        dataGridViewMassnahmenSiGe.InitializeControl("Index", "Start", "Ende", "Dauer", "Text", "Typ");
        dataGridViewMassnahmenSiGe.InitDragAndDrop("Text", IsDragAllowed, true);
        dataGridViewMassnahmenSiGe.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiPSiGe.GridSiGeFormattingSettings);
        dataGridViewMassnahmenSiGe.SetNoDataLabel(Properties.Resources.FormSiGe_DataGridMassnahmenNoData);
        dataGridViewMassnahmenSiGe.SetMultiSelect("Index", true);
    }

    // ReSharper disable once UnusedParameter.Local
        
    private bool IsDragAllowed(object? sender, int rowIndex)
    {
        // The sender and row are ignored: dragging is refused for every row while the Bauteile are
        // united.
        return !_data.BauteileUnited;
    }


    /// <summary>
    /// Rebuilds the plan grid from the project positions, either the united list or the list of the
    /// selected Bauteil. Filtered rows are dropped, and the selection is stored by Index and
    /// restored afterwards.
    /// </summary>
    private void SetDataGridMassnahmenplan(bool keepSelection = true, string? newIndex = null)
    {
        // Im Massnahmenplan wird mit den Originalpositionen gearbeitet
        AvaDataGridUserState? userState = null;
        if (keepSelection)
        {
            userState = dataGridViewMassnahmenSiGe.StoreUserState(AvaDataGridUserState.RMode.Index);
            if (!string.IsNullOrEmpty(newIndex))
            {
                // newIndex replaces the remembered row, so RestoreUserState selects that position
                // instead of the one selected before.
                userState.StoredIndex = newIndex;
            }
        }
        // The grid stays hidden while it is cleared and refilled, and is shown again after the
        // selection is restored.
        dataGridViewMassnahmenSiGe.Visible = false;
        dataGridViewMassnahmenSiGe.SetColumnVisibility("BT", _data.BauteileUnited);
        // The Aktiv checkbox column appears only when both the menu option and the Bauzeit
        // checkbox are checked.
        dataGridViewMassnahmenSiGe.SetColumnVisibility("Aktiv", menuAnsichtZeigeEinAus.Checked && checkBoxBauzeit.Checked);

        dataGridViewMassnahmenSiGe.DataTable.Rows.Clear();
        dataGridViewMassnahmenSiGe.Reset();

        // The map is also used by AvaDataGridViewBauzeitOnOperationPerformed to turn a position
        // index into its united row id. Outside united mode it is null.
        _massnahmeUniteMap = _data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedMap(_data.ProjectItems) : null;
        dataGridViewMassnahmenSiGe.SetUnited(_massnahmeUniteMap);

        dataGridViewMassnahmenSiGe.DataTable.BeginLoadData();
        // Without a selected Bauteil, null is passed in place of an index list.
        SiGeItemProjektCollection cpsr = _data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedSiGeList(_data.ProjectItems) : LogicSiGeItemProjekt.GetBauteilList(_data.ProjectItems, _data.SelectedBauteil != null ? [_data.SelectedBauteil.Index] : null);

        foreach (SiGeItemProjekt dt in cpsr.GetListBySortId())
        {
            if (!FilterFits(dt, filterControl))
                continue;

            DataRow dr = dataGridViewMassnahmenSiGe.DataTable.NewRow();
            SetRowMassnahmenplan(dr, dt);

            dataGridViewMassnahmenSiGe.DataTable.Rows.Add(dr);
        }
        
        dataGridViewMassnahmenSiGe.DataTable.EndLoadData();
        dataGridViewMassnahmenSiGe.PerformFormat();

        if (keepSelection && userState != null)
            dataGridViewMassnahmenSiGe.RestoreUserState(userState);

        dataGridViewMassnahmenSiGe.Visible = true;

        // RowCount is taken after filtering, so the counter shows only the visible positions.
        textBoxMassnahmenCount.Text = string.Format(Properties.Resources.FormSiGe_DataGridMassnahmenplan_LineCounter, dataGridViewMassnahmenSiGe.RowCount);
    }

    /// <summary>
    /// Writes one project position into a plan row. Only SiGeItemProjektMain rows get their date
    /// columns cleared and their Bauzeit handed to the grid through SetRow; other rows keep empty
    /// date cells.
    /// </summary>
    private void SetRowMassnahmenplan(DataRow dr, SiGeItemProjekt sip)
    {
        SetRowCommon(dr, sip.Id.ToString("0000"), sip);

        dr["Index"]   = sip.Index;

        dr["M"]       = sip.CTyp == SiGeItem.ContentType.Massnahme ? "M" : ""; // Für Sortierung
        if (sip is SiGeItemProjektMain sipm)
        {
            dr["Start"] = "";
            dr["Ende"]  = "";
            dr["Dauer"] = "";
            AvaDataGridViewBauzeit.BauzeitDataChangedEventArgs bz = new AvaDataGridViewBauzeit.BauzeitDataChangedEventArgs
            {
                Id          = sip.Index,
                BauzeitData = AvaDataGridViewBauzeit.BauzeitDataAppointment.InitCollection(sipm.Bauzeit, sip.Index),
                Visible     = !sipm.HideAppointments
            };
            dataGridViewMassnahmenSiGe.SetRow(dr, bz, sip.DisplayLevel);
        }

        dr.EndEdit();
    }

    /// <summary>
    /// Moves the dragged project positions next to the row that Direction points at from the first
    /// selected row. For example, first selected row 5 with Direction 1 targets row 6. If that row
    /// is not a main position, cTgt is null.
    /// </summary>
    private void AvaDataGridViewMassnahmenOnDragOperation(object sender, DragHandlerEventArgs e)
    {
        if (_data.BauteileUnited)
        {
            // Im Sammelmassnahmenplan ist kein Drag möglich
            return;
        }

        // Ziel nur gültig, wenn Dragged Rows Hauptmaßnahmen sind
        if (_data.ProjectItems[dataGridViewMassnahmenSiGe.GetIndex(e.SelectedRows.First())] is not SiGeItemProjektMain) return;
        SiGeItemProjektMain? cTgt = _data.ProjectItems[dataGridViewMassnahmenSiGe.GetIndex(e.SelectedRows.First() + e.Direction)] as SiGeItemProjektMain;

        // Cursorposition hat sich durch Hinzufuegen/Ausfiltern verändert, die Movecopy Operation muss direkt neben ein zu verschiebendes Projektelement ausgelöst werden
        List<SiGeItemProjekt> sourceCollection = [];

        foreach (int row in e.SelectedRows)
        {
            // A row index of -1 stands for no row and is skipped.
            if (row != -1)
            {
                sourceCollection.Add(_data.ProjectItems[dataGridViewMassnahmenSiGe.GetIndex(row)]);
            }
        }

        _data.ProjectItems.MoveCopy(sourceCollection, cTgt, e.Direction);

        // Rows are rebuilt before the target row is reselected, because the move changes row
        // positions.
        SetCurrentUiSection(true);

        if (cTgt != null)
        {
            // Cursorposition wird auf das letzte verschobene Element gesetzt, um den User zu unterstützen neue hinzufuegen/auszuwaehlen
            dataGridViewMassnahmenSiGe.SelectRow(e.SelectedRows.First() + e.Direction);
        }

        // The details form is only updated, and it stays in edit mode if it was in edit mode.
        CallSiGeDetailsForm(dataGridViewMassnahmenSiGe.SelectedIndex, ItemSource.Projekt, onlyUpdate: true, edit: _formSiGeDetails is {IsInEditMode: true});
    }

    /// <summary>
    /// Writes date edits from the grid back into the Bauzeit of the main position. In united mode
    /// the id is looked up in the united list; unknown ids and non-main positions are ignored.
    /// </summary>
    private void AvaDataGridViewBauzeitOnAvaDataChanged(object? sender, AvaDataGridViewBauzeit.BauzeitDataChangedEventArgs e)
    {
        // Daten im Projekt Bauzeit nachführen
        SiGeItemProjektCollection working = _data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedSiGeList(_data.ProjectItems) : _data.ProjectItems;
            
        if (!working.Contains(e.Id)) return;

        if (working[e.Id] is SiGeItemProjektMain cpm)
        {
            cpm.Bauzeit.ChangeFromBzData(e.BauzeitData, cpm);
        }
    }

    private void AvaDataGridViewMassnahmenSiGeOnMultiBauzeitOperation(object sender, AvaDataGridViewBauzeit.BauzeitDataChangedEventArgs e)
    {
        CallSiGeDetailsForm(dataGridViewMassnahmenSiGe.SelectedIndex, ItemSource.Projekt, false, true);
        // Relies on _formSiGeDetails having been created by the preceding call.
        _formSiGeDetails!.FocusZeitplanTab();
    }

    private void AvaDataGridViewMassnahmenSiGeOnErrorMessageThrown(object? sender, EventArgsTyped<AvaError> e)
    {
        e.Value.ShowReportMessages(Dc, "Bei der Operation sind Warnungen aufgetreten", "Fehler bei der Operation");
    }

    /// <summary>
    /// The Delete key does the same as the delete button and then gives focus back to the grid.
    /// </summary>
    private void dataGridViewMassnahmenSiGe_DeleteKeyPressed(object sender, EventArgs e)
    {
        buttonDelete.PerformClick();
        dataGridViewMassnahmenSiGe.Focus();
    }

    [SuppressMessage("ReSharper", "ExceptionNotDocumentedOptional")]
    private void AvaDataGridViewBauzeitOnOperationPerformed(object sender, AvaDataGridViewBauzeit.BauzeitOperationEventsArgs e)
    {
        SiGeItemProjektCollection working = _data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedSiGeList(_data.ProjectItems) : _data.ProjectItems;

        if (working.FirstOrDefault(cd => cd.Index == e.Id) is not SiGeItemProjektMain cpMain)
            return;

        if (e.OpTyp == AvaDataGridViewBauzeit.OperationTyp.Delete && cpMain.Bauzeit.Contains(e.BauzeitId))
        {
            cpMain.Bauzeit.Remove(e.BauzeitId);
        }
        else
        {
            if (cpMain.CTyp is SiGeItem.ContentType.Bauteil or SiGeItem.ContentType.Massnahme)
            {
                SiGeItemProjektCollection cGrCom = cpMain.GetRelatedBauzeitPositions(_data.ProjectItems);

                if (cGrCom.Count > 0)
                {
                    DialogResult dr;
                    // Each question names the number of related lines, e.g. 3 in "apply to all 3
                    // lines below". Operation types not listed are applied without asking.
                    switch (e.OpTyp)
                    {
                        case AvaDataGridViewBauzeit.OperationTyp.ChangeStartDate:
                            dr = AvaMessageBox.Show(string.Format(Properties.Resources.FormSiGe_QShouldApplyDateToAllXLinesBelow, cGrCom.Count), LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            break;
                        case AvaDataGridViewBauzeit.OperationTyp.ChangeEndDate:
                            dr = AvaMessageBox.Show(string.Format(Properties.Resources.FormSiGe_QShouldApplyDateToAllXLinesBelow, cGrCom.Count), LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            break;
                        case AvaDataGridViewBauzeit.OperationTyp.ChangeDuration:
                            dr = AvaMessageBox.Show(string.Format(Properties.Resources.FormSiGe_QShouldApplyDurationToAllXLinesBelow, cGrCom.Count), LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            break;
                        case AvaDataGridViewBauzeit.OperationTyp.Delete:
                            dr = AvaMessageBox.Show(string.Format(Properties.Resources.FormSiGe_QShouldDeleteTimesonAllXLinesBelow, cGrCom.Count), LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            break;
                        default:
                            dr = DialogResult.Yes;
                            break;
                    }

                    // No and Cancel both skip the propagation; the details form is still refreshed
                    // at the end.
                    if (dr == DialogResult.Yes)
                    {
                        // Only duration changes skip this step, so a position without times stays
                        // without times for a duration change but gets an entry for date changes
                        // or delete.
                        if (e.OpTyp != AvaDataGridViewBauzeit.OperationTyp.ChangeDuration)
                        {
                            // Start und Enddatum bei allen Bauteilen gleich, wenn kein Zeittupel vorhanden ist, wird es angelegt
                            foreach (SiGeItemProjekt cd in cGrCom)
                            {
                                if (cd is SiGeItemProjektMain { Bauzeit.Count: 0 } sipm) sipm.Bauzeit.Add(new SiGeBauzeitItem(cd));
                            }
                        }

                        AvaError err = new("Operation ausführen");
                        foreach (SiGeBauzeitItem bzis in GetBauzeit(cGrCom))
                        {
                            // In united mode the grid row id is the united index that
                            // _massnahmeUniteMap gives for the parent's index; otherwise it is the
                            // parent's own index.
                            dataGridViewMassnahmenSiGe.PerformOperation(_data.BauteileUnited ? _massnahmeUniteMap![bzis.Parent.Index] :bzis.Parent.Index, bzis.Index, e.OpDate, e.OpSpan, e.OpTyp, e.Operator, err);
                        }
                        err.ShowReportMessages(Dc, "Bei der Operation sind Warnungen aufgetreten", "Bei der Operation sind Fehler aufgetreten");
                    }
                }
                    
            }
        }

        CallSiGeDetailsForm(cpMain.Index, ItemSource.Projekt, true);
    }

    /// <summary>
    /// Remembers the current selection and the move mode for the next paste. This does nothing in
    /// united mode.
    /// </summary>
    private void dataGridViewMassnahmenSiGe_CutKeyPressed(object? sender, EventArgs e)
    {
        if (_data.BauteileUnited) return;
            
        // Aktuelle Selection sichern
        SelectCurrentIndexes();

        // Modus festlegen
        _recentModeHotKey = FormSiGeVerschiebenKopieren.Mode.Verschieben;
    }

    /// <summary>
    /// Same as cut, but the next paste copies instead of moving.
    /// </summary>
    private void dataGridViewMassnahmenSiGe_CopyKeyPressed(object? sender, EventArgs e)
    {
        if (_data.BauteileUnited) return;
            
        // Aktuelle Selection sichern
        SelectCurrentIndexes();

        // Modus festlegen
        _recentModeHotKey = FormSiGeVerschiebenKopieren.Mode.Kopieren;
    }

    /// <summary>
    /// Moves or copies the positions remembered by the last cut or copy next to the currently
    /// selected project position. It does nothing in united mode or when the selected index is not
    /// a project position.
    /// </summary>
    private void dataGridViewMassnahmenSiGe_PasteKeyPressed(object? sender, EventArgs e)
    {
        if (_data.BauteileUnited) return;
            
        SiGeItemProjektCollection working = GetCurrentPositionCol(ItemSource.Projekt);

        if (working.Contains(dataGridViewMassnahmenSiGe.SelectedIndex))
        {
            SiGeItemProjekt sip = working[dataGridViewMassnahmenSiGe.SelectedIndex];

            ProcessMoveCopy(sip, _recentSelectedIndexes, _recentModeHotKey);
            SetDataGridMassnahmenplan(keepSelection: true);
            dataGridViewMassnahmenSiGe.Focus();
        }

    }
    /// <summary>
    /// Turns Aktiv checkbox changes into HideAppointments on the main positions. A value of false
    /// hides the appointments, while true or null shows them.
    /// </summary>
    private void AvaDataGridViewBauzeitOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
    {
        Dictionary<string, string> map = LogicSiGeItemProjekt.GetUnitedMap(_data.ProjectItems);
        Dictionary<SiGeItemProjektMain, bool?> rows = new();

        foreach (KeyValuePair<string, bool?> index in e.ChangedRows)
        {
            if (_data.BauteileUnited)
            {
                // Alle Rows mit diesem Index sammeln
                foreach (string siGeIndex in map.Where(i => i.Value == index.Key).Select(i => i.Key).ToList())
                {
                    if (_data.ProjectItems[siGeIndex] is not SiGeItemProjektMain sipm) continue;
                    if (!rows.ContainsKey(sipm))
                    {
                        rows.Add(sipm, index.Value);
                    }
                }
            }
            else
            {
                // Maßnahmeplan, die Eingabe erfolgt 1:1
                if (_data.ProjectItems.Contains(index.Key))
                {
                    if (_data.ProjectItems[index.Key] is not SiGeItemProjektMain sipm) continue;
                    rows.Add(sipm, index.Value);
                }
            }
        }

        foreach (KeyValuePair<SiGeItemProjektMain, bool?> r in rows)
        {
            r.Key.HideAppointments = r.Value == false;
        }
    }
}

/*
 * Drives the main window's staged startup. LoadContentAsync runs control creation, validator setup
 * and control initialisation as labelled UI steps of the loading context, then loads a start file
 * or restores the last project, falling back to a new project. Paths that arrive from another
 * instance through WM_COPYDATA while IsLoading is true are queued in _startupFileRequests and
 * processed once loading has finished. The file also wires the grid's events to the main form's
 * handlers and computes the cost-estimate sum line off the UI thread. It keeps the action bar row
 * tall enough for its content at each DPI and guards closing with an asynchronous leave check.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Dtr.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static LanbeVio.VersionSpecific;
using AVALibrary;
using AVALibrary.Abrechnung;
using AVALibrary.General;
using AVALibrary.Main;
using AVALibrary.TextBrowser;
using AVAUI.Elemente;
using AVAUI.ImportExport;
using AVAUI.Properties;
using AVAUI.Spiegel;
using AVAAbrechnung;
using AVAKostenKontrolle;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AVAUI.General
{
    public partial class FormMain : AvaForm, FormPositionSelection.IPosInsertCallback, ISearchControlPosition
    {

        /// <summary>
        /// Builds the two embedded module controls and adds each one to its tab page. The billing
        /// control receives the main form's menu items through its container, and gets callbacks
        /// for printing and GAEB import that open the main window's dialogs.
        /// </summary>
        protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(LoadingText("LoadingBilling"), () => {
                _abreControl = new AbreControl();
                var container = new AbreControlContainer
                {
                    Parent = this,
                    StatusLabel = statusLabelMain,
                    ProgressBar = toolStripProgressBar,
                    MenuEinzelrechnung = menuDruckenEinzelrechnung,
                    MenuAbschlagsrechnung = menuDruckenAbschlagsrechnung,
                    MenuTeilschlussrechnung = menuDruckenTeilschlussrechnung,
                    MenuAmBlChangeHgOg = menuBearbeitenAmBlHgOg,
                    MenuAmBlCollapseExpandTitles = menuBearbeitenAmBlCollapseTitles,
                    MenuAmBlHideEmptyTitles = menuBearbeitenAmBlHideEmptyTitles,
                    MenuAmBlRemoveEmptyFormulas = menuBearbeitenAmBlFormelNullzeilenEntfernen,
                    MenuAmBlRemoveNotUsedPositions = menuBearbeitenAmBlPositionenEntfernen,
                    MenuAmBlRemoveEmptyComments = menuBearbeitenAmBlKommentarzeilenEntfernen,
                    MenuAmBlSwitchModus = menuBearbeitenAmBlSwitchModus,
                    MenuAmBlOptions = menuEinstellungenAmBl
                };
                _abreControl.InitControl(Dc, container);
                // The billing module prints its LV through the main window's print dialog.
                _abreControl.ShowPrintLeistungsverzeichnis = printOp => ShowPrintLeistungsverzeichnis(printOp, GetBieterForPrint());
                _abreControl.Dock = DockStyle.Fill;
                _abreControl.UpdateFormMain += UpdateAfterLvImport;
                // The return value tells the billing control whether the user confirmed the import
                // dialog with OK.
                _abreControl.PrepareGaebImport = (project, gaeb) =>
                {
                    using FormGaebImport f = new FormGaebImport(Dc, project, gaeb, true);
                    var result = f.ShowDialog(this);
                    return result == DialogResult.OK;
                };
                _abreControl.CallFormLangtext += AbreControlOnCallFormLangtext;
                _abreControl.UpdateFormLangtext += AbreControlOnUpdateFormLangtext;
                _abreControl.ExpandTabControl += AbreControlOnExpandTabControl;
                tabPageAbrechnung.Controls.Add(_abreControl);
            });

            await loading.RunUiStepAsync(LoadingText("LoadingCosts"), () => {
                _kkControl = new KostenKontrolleControl();
                var container = new KkControlContainer
                {
                    Parent = this,
                    StatusLabel = statusLabelMain,
                    StatusLabelSum = statusLabelPreis,
                    ProgressBar = toolStripProgressBar
                };
                _kkControl.InitControl(Dc, container);
                _kkControl.Dock = DockStyle.Fill;
                tabPageKostenkontrolle.Controls.Add(_kkControl);
            });
        }
        /// <summary>
        /// The assignments below run after the one-argument constructor. _abrechnungOldProgram
        /// starts from the config flag until SetForm recomputes it for Kostenkontrolle.
        /// </summary>
        public FormMain(DataControl dc, Form formNews) : this(dc)
        {
            _formNews = formNews;
            #region Errors
            _aePositionstextLoad = new AvaError(Resources.FormMain_LoadPositiontext);
            _aePrint = new AvaError(Resources.FormMain_PrintExport);
            _aeCalculateEst = new AvaError(Resources.FormMain_CalculateCostEstimation);
            _aeCalculateCalc = new AvaError(Resources.FormMain_CalculateLv);


            #endregion

            Dc = dc;
            Dc.CurrentModule = ProgramModule.Positionstext;
            _currentLoadOperation = FileOperation.None;
            _calUpdatePending = false;
            _spiegelUpdatePending = false;
            _suspendTabControlChanged = false;
            _eKeyDown = false;
            _dKeyDown = false;
            _abrechnungOldProgram = Dc.ConfigPrg.AlwaysUseOldAbre;
        }

        /// <summary>
        /// Initialises the selectors and the grids in two loading steps. The Hg and Og selection
        /// dialogs pause autosave while they are open. SetModuleAccess also runs here, removing the
        /// debug tab.
        /// </summary>
        protected async Task InitializeContentControlsAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(LoadingText("LoadingSelectors"), () => {
                tabControlMain.ItemSize = DpiLayout.GetTabItemBaselineSize(tabControlMain);
                hgSelector.InitControl(Dc);
                hgSelector.HgUpdated += UpdateSelectedHg;
                hgSelector.ProjectPositionsUpdated += RefreshDataGrid;
                hgSelector.HgSelectionDialogOpening += StopAutosave;
                hgSelector.HgSelectionDialogClosed += ResumeAutosave;
                ogSelector.InitControl(Dc);
                ogSelector.OgUpdated += UpdateSelectedOg;
                // OgUpdated has two handlers. The second one enables edit controls in every module
                // except Costestimation.
                ogSelector.OgUpdated += (_, _) => SetEditControls(Dc.CurrentModule != ProgramModule.Costestimation);
                ogSelector.ProjectPositionsUpdated += RefreshDataGrid;
                ogSelector.UnitedOgChanged += OnUnitedOgChanged;
                ogSelector.OgSelectionDialogOpening += StopAutosave;
                ogSelector.OgSelectionDialogClosed += ResumeAutosave;
                posAddControl.InitControl(Dc, PosAddControl.Mode.InsertLeistungsposition);
                posAddControl.LpPositionAdded += PosAddControlOnLpPositionAdded;
                posAddControl.CallFormPosSelection += PosAddControlOnCallFormPosSelection;
                lbSelector.InitializeLbSelector(Dc, Dc.Project, (Leistungsbuch)null);
                ltSelector.InitializeLtSelector(Dc, true);
                ltSelector.PositionsUpdated += RefreshDataGrid;
                kgSelector.InitializeKgSelector(Dc, (Kostengruppe)null);
                kgSelector.UpdateExistingKg += RefreshDataGrid;
                kgSelector.KgUpdated += UpdateSelectedKg;
                kgSelector.ProjectPositionsUpdated += RefreshDataGrid;
                priceTableSelectorCalc.InitControl(Dc, Preistabelle.Type.KalkuliertePreise,
                    Dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.KalkuliertePreise));
                priceTableSelectorCalc.UpdatePreistabelle += UpdatePreistabelle;
                priceTableSelectorEst.InitControl(Dc, Preistabelle.Type.Schaetzpreise,
                    Dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.Schaetzpreise));
                priceTableSelectorEst.UpdatePreistabelle += UpdatePreistabelle;
            });

            await loading.RunUiStepAsync(LoadingText("LoadingGrids"), () => {
                menuEinstellungenOgsZusammenfassen.Text = string.Format(Resources.XxStructureUnited, VersionSpecific.OgPlural);
                checkBoxShowOnlyCurrentGroup.Text = string.Format(Resources.FormMain_OnlyShowCurrentXxStructure, VersionSpecific.Og);
                InitDataGridSpiegel();
                comboBoxVariante.ValueChanged += UpdateVariante;
                SetModuleAccess();
                treeViewMain.InitControl(dataGridViewMain);
                dataGridViewMain.InitDataGridViewControls(filterControl, checkBoxNullpreis, checkBoxNullmengen, checkBoxRoundedValues, labelLVPositonenCounter, preisIndexEingabe, checkBoxShowOnlyCurrentGroup);
                dataGridViewMain.InitDataGridView(Dc, _aePositionstextLoad, treeViewMain);
                dataGridViewMain.UpdateFormLangtext += DataGridViewMainOnUpdateFormLangtext;
                dataGridViewMain.CallFormLueckenPos += DataGridViewMainOnCallFormLueckenPos;
                dataGridViewMain.CallFormOgMengen += DataGridViewMainOnCallFormOgMengen;
                dataGridViewMain.CallFormPos += DataGridViewMainOnCallFormPos;
                dataGridViewMain.UpdateCalculation += DataGridViewMainOnUpdateCalculation;
                dataGridViewMain.UpdateFormPos += DataGridViewMainOnUpdateFormPos;
                dataGridViewMain.UpdateDgvRow += UpdateDgvRow;
                dataGridViewMain.UpdateThroughTreeNav += DataGridViewMainOnUpdateThroughTreeNav;
                dataGridViewMain.DataRefreshRequested += DataGridViewMainOnDataRefreshRequested;
                InitializeDebugControls();
            });
        }

        /// <summary>
        /// The order is fixed: controls are created, the validator is built, and the controls are
        /// initialised before any project is loaded into them.
        /// </summary>
        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            await CreateContentControlsAsync(loading);

            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () => {
                _validator = Validator.InitializeValidator(Dc, _aePositionstextLoad);
            });

            await InitializeContentControlsAsync(loading);

            // This empty step only shows the loading text. The project work below runs outside
            // RunUiStepAsync.
            await loading.RunUiStepAsync(LoadingText("LoadingProject"), () => { });
            var ae = new AvaError(Resources.FormMain_ProgramLaunch);
            // With Dc.StartFile set, a new empty project is created first and the file is then
            // processed into it. Otherwise the last project is restored, and a new project is
            // created only when the restore did not mark the project FromRestore.
            if (!string.IsNullOrEmpty(Dc.StartFile))
            {
                await FileHandler.NewProjectAsync(Dc, ae);
                ProjectLoaded(ProjectLoadMode.Startup, ae);
                await ProcessFileFromExternalPathAsync(ae);
            }
            else
            {
                await StartFileOperationAsync(FileOperation.RestoreProject, ae);
                // Cancellation is checked right after the restore, so a cancelled load stops
                // before a new project is created.
                loading.CancellationToken.ThrowIfCancellationRequested();

                if (!Dc.Project.FromRestore)
                {
                    await FileHandler.NewProjectAsync(Dc, ae);
                    ProjectLoaded(ProjectLoadMode.Startup, ae);
                }
            }
            timerAutosave.Interval = Dc.ConfigPrg.AutoSaveIntervalMilliseconds;

            // Posted with BeginInvoke, so it runs after the current message is handled and the
            // loaded layout is in place.
            BeginInvoke((MethodInvoker)EnsureActionBarFitsContent);
            loading.CancellationToken.ThrowIfCancellationRequested();
            // The posted handler leaves the queue untouched while IsLoading is still true.
            // Otherwise it loads the queued paths one at a time, in arrival order, and stops once
            // the form is disposed.
            BeginInvoke(new Action(async () =>
            {
                if (IsDisposed || Disposing || IsLoading)
                    return;

                while (_startupFileRequests.TryDequeue(out string path) && !IsDisposed && !Disposing)
                    await LoadExternalProjectAsync(path);
            }));
        }

        /// <summary>
        /// Recomputes the tab header size, the table row heights and the action bar height for the
        /// new DPI. The background image is refreshed later through BeginInvoke, and only once a
        /// handle exists.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            if (tabControlMain != null && !tabControlMain.IsDisposed)
            {
                tabControlMain.ItemSize = DpiLayout.GetTabItemBaselineSize(tabControlMain);
                tabControlMain.Invalidate();
                ApplyDpiToMainTableLayout();
                EnsureActionBarFitsContent();
            }

            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)RefreshCurrentTabBackgroundImageForDpi);
        }

        private void ApplyDpiToMainTableLayout()
        {
            if (tableLayoutPanelMain == null || tableLayoutPanelMain.IsDisposed)
                return;

            // In the billing modules row heights are left as set by the module.
            if (Dc.CurrentModule is ProgramModule.Abrechnung or ProgramModule.AmtlicheAbrechnung)
                return;

            // Rows are rescaled only while row 0 is absolute, which is the normal grid layout. The
            // hosting layout uses a percent row 0 and is left alone.
            if (tableLayoutPanelMain.RowStyles[0].SizeType == SizeType.Absolute)
            {
                tableLayoutPanelMain.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMain, 0);
                tableLayoutPanelMain.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMain, 1);
            }
        }

        /// <summary>
        /// Grows row 1 to the tallest visible action-bar control plus its vertical margin, and
        /// never shrinks it. Example: a 28 px button with 3 px margins top and bottom needs 34, so
        /// a row of 30 becomes 34 while a row of 40 stays 40.
        /// </summary>
        private void EnsureActionBarFitsContent()
        {
            if (tableLayoutPanelActionBar == null || tableLayoutPanelActionBar.IsDisposed)
                return;

            // The maximum size is cleared so the bar itself is not capped below the row height
            // computed here.
            tableLayoutPanelActionBar.MaximumSize = Size.Empty;

            if (tableLayoutPanelMain == null || tableLayoutPanelMain.IsDisposed)
                return;

            if (!tableLayoutPanelMain.Controls.Contains(tableLayoutPanelActionBar))
                return;

            // Only an absolute row 1 is adjusted, since only then is its Height a pixel value.
            if (tableLayoutPanelMain.RowStyles.Count <= 1 || tableLayoutPanelMain.RowStyles[1].SizeType != SizeType.Absolute)
                return;

            int requiredHeight = 0;
            foreach (Control control in tableLayoutPanelActionBar.Controls)
            {
                if (!control.Visible)
                    continue;

                // Buttons are measured without a width limit so their text does not wrap. Other
                // controls are measured at their current width, at least 1.
                int widthLimit = control is Button ? int.MaxValue : Math.Max(1, control.Width);
                Size preferredSize = control.GetPreferredSize(new Size(widthLimit, 0));
                int controlHeight = Math.Max(control.Height, preferredSize.Height);
                requiredHeight = Math.Max(requiredHeight, controlHeight + control.Margin.Vertical);
            }

            if (requiredHeight > 0)
                tableLayoutPanelMain.RowStyles[1].Height = Math.Max(tableLayoutPanelMain.RowStyles[1].Height, requiredHeight);
        }

        private void DataGridViewMainOnUpdateThroughTreeNav(object? sender, EventArgs e)
        {
            bool newUpdate = false;
            // Syncs the selected Hg and Og with the tree's current Obergruppe. When the tree
            // returns no Obergruppe, nothing changes.
            var og = treeViewMain.GetCurrentObergruppe(out bool notAssigned);

            if (og != null)
            {
                if (Dc.Project.SelectedHg != og.HauptgruppeParent)
                {
                    UpdateSelectedHg(this, new EventArgsTyped<Hauptgruppe>(og.HauptgruppeParent));
                    newUpdate = true;
                }
                if (Dc.Project.SelectedOg != og)
                {
                    UpdateSelectedOg(this, new EventArgsTyped<Obergruppe>(og));
                    newUpdate = true;
                }

                // The grid is reloaded only when a selection actually changed and the grid shows
                // only the current group. It then selects the first position of that Og, or of its
                // Hg when notAssigned is set, or none if no such position exists.
                if (newUpdate && checkBoxShowOnlyCurrentGroup.Checked)
                {
                    RefreshDataGrid(sender, e);
                    dataGridViewMain.SelectedIndex = notAssigned
                        ? Dc.Project.Positions.FirstOrDefault(x => x.Hauptgruppe == og.HauptgruppeParent)?
                        .Index
                        : Dc.Project.Positions.FirstOrDefault(x => x.Obergruppe == og)?.Index;
                }
            }
        }

        private void DataGridViewMainOnUpdateCalculation(object? sender, EventArgs e)
        {
            // Restarting the timer debounces bursts of requests: each new request pushes the
            // calculation back by a full interval.
            if (timerCalculation.Enabled) timerCalculation.Stop();
            timerCalculation.Start();
        }

        private void DataGridViewMainOnDataRefreshRequested(object? sender, EventArgsTyped<AvaDataGridViewMain.DataGridInsertMode> e)
        {
            RefreshMainGrid(e.Value, GridRefreshViewMode.PreserveIndex);
        }

        protected override void WndProc(ref Message m)
        {
            // Handles WM_COPYDATA from another instance. The struct is read from LParam, and
            // anything that is not a COPYDATASTRUCT returns without reaching the base handler.
            if (m.Msg == MessageHelper.WM_COPYDATA)
            {
                // create structure with sent data.
                MessageHelper.COPYDATASTRUCT cds = default;
                Type cds_type = cds.GetType();
                object? o = m.GetLParam(cds_type);
                if (o is MessageHelper.COPYDATASTRUCT copyDataStruct)
                    cds = copyDataStruct;
                else
                    return;

                // Load project from other instance
                var extension = Path.GetExtension(cds.lpData);

                // Only ATX and OnlvDataZip extensions are loaded. The load is posted with
                // BeginInvoke, so the message returns to the sender before loading starts.
                if (extension.Equals(FileHandler.FileTypes.GetFileDialogExtension(FileHandler.FileFormat.ATX), StringComparison.InvariantCultureIgnoreCase) ||
                    extension.Equals(FileHandler.FileTypes.GetFileDialogExtension(FileHandler.FileFormat.OnlvDataZip), StringComparison.CurrentCultureIgnoreCase))
                {
                    BringToFront();
                    var path = cds.lpData;
                    BeginInvoke(new Action(async () => await LoadExternalProjectAsync(path)));
                }
            }
            base.WndProc(ref m);
        }

        //Methoden
        private async Task LoadExternalProjectAsync(string path)
        {
            // While loading, the path is queued for the post-load handler in LoadContentAsync.
            // While another file operation runs, the request is refused with a message.
            if (IsDisposed || Disposing)
                return;

            if (IsLoading)
            {
                _startupFileRequests.Enqueue(path);
                return;
            }

            if (_fileOperationInProgress)
            {
                FormUtils.ShowMessageBoxError(Resources.FormMain_OperationAlreadyInProgress);
                return;
            }

            var ae = new AvaError(Resources.FormMain_LoadAssociatedFile);
            // Exceptions are added to ae, so a failed load is reported once together with its path
            // instead of escaping the posted handler.
            try
            {
                Dc.StartFile = path;
                await ProcessFileFromExternalPathAsync(ae);
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }
            ae.ShowReportWhenError(Dc, string.Format(Resources.FormMain_ErrorLoadingExternalFileX, path));
        }

        private async void UpdateKostenschaetzung(object? sender, EventArgs e)
        {
            try
            {
                // This does nothing without the Kostenschaetzung license. The checkbox is read on
                // the UI thread before Task.Run because the calculation runs on a worker thread.
                if (!Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung)) return;
                Dc.Project.CurrentVariantengruppe = comboBoxVariante.Value;
                bool roundedValues = checkBoxRoundedValues.Checked;

                await Task.Run(() => CalculateKostenschaetzung(roundedValues));
                // Exceptions are swallowed, so a failed calculation leaves the previous _cks and
                // sum line in place.
                UpdateKsSumLine();
            }
            catch
            {
                //Ignored
            }
        }

        private void CalculateKostenschaetzung(bool roundedValues)
        {
            // Without rounding, a default SettingsMengenRounding is passed instead of the
            // configured Mro.
            _cks = LogicProject.CalculateKostenschaetzung(Dc, Dc.Project, Dc.Config,
                new SettingsCalculation(Dc.Config.Taxes, roundedValues ? Dc.Config.Mro : new SettingsMengenRounding(), Dc.Config.Currency),
                _aeCalculateEst);
        }

        private void UpdateKsSumLine()
        {
            // With no estimate yet, this starts the asynchronous calculation, which calls this
            // method again when it finishes. If that calculation fails or the license is missing,
            // _cks stays null and the line is not updated.
            if (_cks == null)
            {
                UpdateKostenschaetzung(this, EventArgs.Empty);
                return;
            }

            var ksZus = _cks.GetCalculatedZusammenstellung(Dc.Project.CurrentVariantengruppe);
            SchaetzErgebnisPreis totalPreis = new();
            if (ksZus != null)
            {
                // Brutto or netto totals are picked by checkBoxKostenBrutto. Null prices fall back
                // to "0.00" for the mean and 0 for the minimum.
                totalPreis =
                    checkBoxKostenBrutto.Checked ? ksZus.BruttoPreis : ksZus.NettoPreis;
            }

            _currentKostenschaetzungString = string.Format(
                Resources.FormMain_GrandTotalCostEstimationAndExpectedMinimum,
                totalPreis?.MittelPreis?.GetGesamtpreisString(Globals.NfpPreise) ?? "0.00",
                ConvertUtils.DecimalToString(totalPreis?.MinPreis ?? 0, Globals.NfpPreise));
            UpdateStatusString();
        }

        private void DataGridViewMainOnUpdateFormPos(object? sender, EventArgs e)
        {
            UpdateFormPos();
        }

        private void DataGridViewMainOnCallFormPos(object? sender, EventArgsTyped<bool> e)
        {
            CallFormPos(e.Value);
        }

        private void DataGridViewMainOnCallFormOgMengen(object? sender, EventArgs e)
        {
            // CallFormPos(false) runs first so that _formPos is open before its Og quantities view
            // is requested.
            CallFormPos(false);
            _formPos.CallFormOgMengen();
        }

        private void DataGridViewMainOnCallFormLueckenPos(object? sender, EventArgsTyped<Position> e)
        {
            CallFormLueckenPos(e.Value);
        }

        private void DataGridViewMainOnUpdateFormLangtext(object? sender, EventArgs e)
        {
            CallFormLangtext(true, null, dataGridViewMain);
        }

        #region FormControl

        private void FormMain_Shown(object? sender, EventArgs e)
        {
            // The news window stops being topmost once the main form is shown, so it no longer
            // covers it.
            if (_formNews != null) _formNews.TopMost = false;
        }

        private async void FormMain_FormClosing(object? sender, FormClosingEventArgs e)
        {
            //Check if changes exist.
            if (_leaveApproved) return;

            Task<bool> prepareLeaveTask =
                OnLeave(new LeaveApplicationEventArgs(ProgramCloseMode.ExitProgram));
            // A completed task lets the await continue synchronously, so e.Cancel is set before
            // the event returns. For a pending task that would be too late, so closing is
            // cancelled first and Close is called again after approval.
            if (prepareLeaveTask.IsCompleted)
                e.Cancel = !await prepareLeaveTask;
            else
            {
                e.Cancel = true;
                if (await prepareLeaveTask && !IsDisposed)
                    Close();
            }
        }

        private void CloseAllOpenSubForms()
        {
            // Only forms that exist and are not yet disposed are closed. The news form is
            // included.
            if (_formPos is { IsDisposed: false }) _formPos.Close();
            if (_formAuswertung is { IsDisposed: false }) _formAuswertung.Close();
            if (_formElemente is { IsDisposed: false }) _formElemente.Close();
            if (_formPosSelection is { IsDisposed: false }) _formPosSelection.Close();
            if (_formLt is { IsDisposed: false }) _formLt.Close();
            if (_formNews is { IsDisposed: false }) _formNews.Close();
            if (_formTranslation is { IsDisposed: false }) _formTranslation.Close();
            if (_formSearch is { IsDisposed: false }) _formSearch.Close();
        }

        #region KeyInputs

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Shortcuts are ignored while loading. Otherwise HandleKeyInputs sees each key first,
            // and base handling runs only for keys it does not consume.
            if (IsLoading) return base.ProcessCmdKey(ref msg, keyData);
            return HandleKeyInputs(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        private void FormMain_KeyDown(object? sender, KeyEventArgs e)
        {
            // KeyData equality matches E or D without modifiers. The flags matter only while both
            // are held, for the developer shortcuts.
            if (e.KeyData == Keys.E) _eKeyDown = true;
            if (e.KeyData == Keys.D) _dKeyDown = true;
        }

        private void FormMain_KeyUp(object? sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.E) _eKeyDown = false;
            if (e.KeyData == Keys.D) _dKeyDown = false;
        }

        #endregion

        #endregion


    }
}

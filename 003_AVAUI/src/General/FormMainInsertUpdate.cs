/*
 * Keeps the main form in step with the current program module and the loaded project. It lays out
 * the action bar and moves one shared set of selector controls into the table of whichever module
 * tab is selected. It runs file operations (load, import-merge, restore, new project). After a
 * load, ProjectLoaded rebuilds module, variant, selector, grid, price and cost-group state from
 * Dc, and after a save, ProjectSaved updates the recent list and title. StartFileOperationAsync
 * stops autosave, awaits the load and then clears _fileOperationInProgress and resumes autosave,
 * while two timers refresh the Spiegel and autosave only when no load or file operation is
 * running.
 */
namespace AVAUI.General
{
    public partial class FormMain : LanbeVio.UiControls.AvaForm, AVALibrary.TextBrowser.FormPositionSelection.IPosInsertCallback, AVALibrary.TextBrowser.ISearchControlPosition, AVALibrary.TextBrowser.ISearchControl
    {
        #region command handling

        /// <summary>
        /// The same selector control instances serve every module tab. Adding a control to another
        /// panel's Controls collection takes it out of its old parent in WinForms, so this method
        /// moves them into whichever tab is selected. The action-bar columns are set first, and
        /// that step runs even when the selected tab has no position panel.
        /// </summary>
        private void AddPositionControls()
        {
            tableLayoutPanelActionBar.SuspendLayout();

            try
            {
                // The variant combo shows only when Var/Zz is not hidden for the module and the
                // module is Elemente or the project has at least one variant. For example,
                // Ausschreibung with zero variants hides it.
                SetVarianteControl(!LanbeVio.Logics.VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule) &&
                    (Dc.CurrentModule == LanbeVio.ProgramModule.Elemente || Dc.Project.Varianten.Count > 0));
                SetEditControls(Dc.CurrentModule != LanbeVio.ProgramModule.Elemente);
            }
            finally
            {
                tableLayoutPanelActionBar.ResumeLayout(true);
            }

            TableLayoutPanel? tlp = GetCurrentPositionControlTabPage();

            if (tlp == null)
            {
                return;
            }

            bool reparented = false;

            // Returns without doing anything when the control already sits in this panel, so
            // reparented becomes true only if at least one control actually moved.
            void AddControl(Control control)
            {
                if (control.Parent == tlp)
                {
                    return;
                }

                tlp.Controls.Add(control);
                reparented = true;
            }

            tlp.SuspendLayout();

            try
            {
                AddControl(hgSelector);
                AddControl(ogSelector);
                AddControl(lbSelector);
                AddControl(posAddControl);
                AddControl(buttonElemente);
                AddControl(ltSelector);
                AddControl(kgSelector);
                AddControl(checkBoxRoundedValues);

                // Angebotsbearbeitung falls into both switches and gets both checkboxes.
                // Ausschreibung gets only Nullmengen and Kostenschaetzung only Nullpreis. In other
                // modules neither checkbox is moved here.
                switch (Dc.CurrentModule)
                {
                    case LanbeVio.ProgramModule.Ausschreibung:
                    case LanbeVio.ProgramModule.Angebotsbearbeitung:
                        AddControl(checkBoxNullmengen);
                        break;
                }

                switch (Dc.CurrentModule)
                {
                    case LanbeVio.ProgramModule.Angebotsbearbeitung:
                    case LanbeVio.ProgramModule.Kostenschaetzung:
                        AddControl(checkBoxNullpreis);
                        break;
                }

                // Layout is recomputed only after a move, so switching back to a tab whose panel
                // already holds every control skips the refresh.
                if (reparented)
                {
                    RefreshDynamicLayout(tlp);
                }
            }
            finally
            {
                tlp.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Only the three position tabs map to a panel; any other tab yields null, and the caller
        /// then leaves the controls where they are.
        /// </summary>
        private TableLayoutPanel? GetCurrentPositionControlTabPage()
        {
            if (tabControlMain.SelectedTab == tabPageAusschreibung)
            {
                return tableLayoutPanelAusschreibung;
            }

            if (tabControlMain.SelectedTab == tabPageAnbotlegung)
            {
                return tableLayoutPanelAngebotslegung;
            }

            if (tabControlMain.SelectedTab == tabPageKostenschaetzung)
            {
                return tableLayoutPanelKostenschaetzung;
            }

            return null;
        }

        /// <summary>
        /// Column 0 of the action bar holds the variant combo. Showing it restores the column's DPI
        /// baseline width, and hiding it removes the combo and collapses the column to 0. The
        /// dynamic layout is refreshed only when the combo was newly added, not when it was already
        /// present.
        /// </summary>
        private void SetVarianteControl(bool set)
        {
            bool addedByDynamicLayout = false;

            if (set)
            {
                addedByDynamicLayout = !tableLayoutPanelActionBar.Controls.Contains(comboBoxVariante);

                if (addedByDynamicLayout)
                {
                    tableLayoutPanelActionBar.Controls.Add(comboBoxVariante);
                }
            }
            else
            {
                tableLayoutPanelActionBar.Controls.Remove(comboBoxVariante);
            }

            tableLayoutPanelActionBar.ColumnStyles[0].Width = set
                ? DpiLayout.GetTableLayoutColumnBaselineWidth(tableLayoutPanelActionBar, 0)
                : 0;

            if (addedByDynamicLayout)
            {
                RefreshDynamicLayout(tableLayoutPanelActionBar);
            }
        }

        /// <summary>
        /// Columns 1 to 4 all take column 1's baseline width when shown. Column 2 also needs more
        /// than one Obergruppe, so a project with exactly one Obergruppe gets widths default, 0,
        /// default, default.
        /// </summary>
        private void SetEditControls(bool set)
        {
            int defaultWidth = DpiLayout.GetTableLayoutColumnBaselineWidth(tableLayoutPanelActionBar, 1);

            if (set)
            {
                tableLayoutPanelActionBar.ColumnStyles[1].Width = defaultWidth;
                tableLayoutPanelActionBar.ColumnStyles[2].Width = Dc.Project.Obergruppen.Count > 1 ? defaultWidth : 0;
                tableLayoutPanelActionBar.ColumnStyles[3].Width = defaultWidth;
                tableLayoutPanelActionBar.ColumnStyles[4].Width = defaultWidth;
            }
            else
            {
                tableLayoutPanelActionBar.ColumnStyles[1].Width = 0;
                tableLayoutPanelActionBar.ColumnStyles[2].Width = 0;
                tableLayoutPanelActionBar.ColumnStyles[3].Width = 0;
                tableLayoutPanelActionBar.ColumnStyles[4].Width = 0;
            }
        }

        /// <summary>
        /// Normalizing first clears the current variant group when Var/Zz is hidden, so the combo
        /// is built with a null preselection in that case. Whatever the combo returns as its
        /// selected item becomes the project's current group.
        /// </summary>
        private void SetComboboxVarianten()
        {
            NormalizeVarZzSelection();
            Dc.Project.CurrentVariantengruppe = comboBoxVariante.InitializeComboBox(
                LanbeVio.DataTypes.Project.Spiegel.Variantengruppe.GetVariantenItems(Dc.Project,
                LanbeVio.DataTypes.Project.Spiegel.Variantengruppe.GetVarTypeFromModule(Dc.CurrentModule), true, false),
                false, Dc.Project.CurrentVariantengruppe);
        }

        /// <summary>
        /// Does nothing while Var/Zz is visible. When hidden, it clears both the project's current
        /// group and the combo, and the combo is written only if it still holds a value.
        /// </summary>
        private void NormalizeVarZzSelection()
        {
            if (!LanbeVio.Logics.VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule))
            {
                return;
            }

            Dc.Project.CurrentVariantengruppe = null;

            if (comboBoxVariante.Value != null)
            {
                comboBoxVariante.Value = null;
            }
        }

        /// <summary>
        /// Picks the variant whose Nummer matches LastSelectedVg, or null if none matches. An empty
        /// LastSelectedVg leaves the current group as it is. Normalizing afterwards lets a hidden
        /// Var/Zz override any restored choice.
        /// </summary>
        private void RestoreVariantSelection()
        {
            if (!string.IsNullOrEmpty(Dc.Project.LastSelectedVg))
            {
                Dc.Project.CurrentVariantengruppe = Dc.Project.Varianten.FirstOrDefault(x => x.Nummer == Dc.Project.LastSelectedVg);
            }

            NormalizeVarZzSelection();
        }

        /// <summary>
        /// The two edit menus are toggled only in Ausschreibung and keep their previous visibility
        /// in other modules. The variant-comparison print menu follows the hidden state in every
        /// module.
        /// </summary>
        private void ApplyVarZzMenuVisibility()
        {
            bool hideVarZz = LanbeVio.Logics.VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule);

            if (Dc.CurrentModule == LanbeVio.ProgramModule.Ausschreibung)
            {
                menuBearbeitenZuordungszeichen.Visible = !hideVarZz;
                menuBearbeitenVariantenzusammenstellungen.Visible = !hideVarZz;
            }

            menuDruckenProtokolleVariantenvergleich.Visible = !hideVarZz;
        }

        /// <summary>
        /// Var/Zz visibility is updated first because module choice, variant restore, combo setup
        /// and menu visibility below all read IsHidden. The module is then chosen by load mode: Dtr
        /// and NewProject keep the current module, startup modes use the startup module, and other
        /// modes may restore the last module.
        /// </summary>
        private void ProjectLoaded(ProjectLoadMode plm, LanbeVio.DataTypes.Error.AvaError ae)
        {
            Dc.UpdateVarZzVisibility();

            if (plm == ProjectLoadMode.Dtr || plm == ProjectLoadMode.NewProject)
            {
                ;
            }
            else if (plm == ProjectLoadMode.Startup || plm == ProjectLoadMode.StartupRestore)
            {
                SetCurrentModule(GetStartupModule());
            }
            else if (Dc.Config.LastSelectedModul != LanbeVio.ProgramModule.Unknown || Dc.CurrentModule == LanbeVio.ProgramModule.Unknown)
            {
                if (Dc.Config.LastSelectedModul != LanbeVio.ProgramModule.Elemente && Dc.Config.LastSelectedModul != LanbeVio.ProgramModule.AVA)
                {
                    SetCurrentModule(Dc.Config.LastSelectedModul);
                }
            }
            // a cost-control tab that stays shown reads the loaded project's LVs
            if (Dc.CurrentModule == LanbeVio.ProgramModule.Kostenkontrolle) _kkControl?.SetKostenkontrolleControls();

            AVALibrary.ExternalFormCalls.PerformPreisanteilRestriction(Dc, ref Dc.Config.Preisanteile, null);
            checkBoxKostenBrutto.Checked = Dc.ConfigPrg.UseBruttoPreisKosten;

            // The LV text variables are rebuilt from the new project's data. The cached calculated
            // variables are nulled so they are computed again rather than carried over from the
            // previous project.
            LanbeVio.Logics.Parser.TextVariables.SetLvVariables(LanbeVio.Globals.Tv, Dc.Project.Kenndaten, Dc.Project.Vergabe, Dc.Config);
            LanbeVio.Globals.Tv.CalculatedRechnungVariables = null;
            LanbeVio.Globals.Tv.CalculatedLvVariables = null;

            // Must precede SetComboboxVarianten below, which passes CurrentVariantengruppe as the
            // combo's preselection.
            RestoreVariantSelection();

            filterControl.Reset();
            lbSelector.InitializeLbSelector(Dc, Dc.Project, Dc.Project.SelectedLb);

            hgSelector.InitData(Dc.Project);
            ogSelector.InitData(Dc.Project);
            ltSelector.InitData(Dc.Project, Dc.Project.SelectedLt);

            // The secondary forms are reinitialized only if they currently exist; closed forms
            // stay null and are skipped.
            _formPos?.InitData(Dc.Project, Dc.Project);
            _formPosSelection?.InitData(Dc.Project, Dc.Project.SelectedLb);
            _formSearch?.InitData(Dc.Project);
            posAddControl.InitData(Dc.Project);

            SetComboboxVarianten();

            if (Dc.CurrentModule == LanbeVio.ProgramModule.Ausschreibung)
            {
                // In Ausschreibung the combo needs at least one variant. Unlike the condition in
                // AddPositionControls, there is no Elemente exception here.
                SetVarianteControl(!LanbeVio.Logics.VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule) && Dc.Project.Varianten.Count > 0);
            }

            ApplyVarZzMenuVisibility();

            UpdatePreisIndexes(this, EventArgs.Empty);
            _calUpdatePending = true;
            dataGridViewMain.VorbemerkungenList = new List<string>();
            // Set true while the menu check states are assigned and cleared right after. When the
            // option is on, the remark index list is built here directly; otherwise it stays the
            // empty list assigned above.
            _suspendVorbemerkungskennzeichen = true;

            menuEinstellungenVorbemerkungskennzeichen.Checked = Dc.Config.ShowVorbemerkungskennzeichen;
            menuEinstellungenShowEstimatedSollmenge.Checked = Dc.Config.ShowEstimatedSollMenge;

            if (menuEinstellungenVorbemerkungskennzeichen.Checked)
            {
                dataGridViewMain.VorbemerkungenList = LanbeVio.Logics.LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(Dc.Project.Positions);
            }

            _suspendVorbemerkungskennzeichen = false;

            RefreshMainGrid(AVALibrary.Main.AvaDataGridViewMain.DataGridInsertMode.TotalRefresh, GridRefreshViewMode.Reset);

            treeViewMain.TopNode?.Expand();

            // The first row is selected only when the grid has more than one row.
            if (dataGridViewMain.Rows.Count > 1)
            {
                dataGridViewMain.Rows[0].Selected = true;
            }

            // The Hauptgruppe is restored before the Obergruppe because the Obergruppe lookup is
            // scoped by Dc.Project.SelectedHg.
            if (!string.IsNullOrEmpty(Dc.Project.LastSelectedHg))
            {
                UpdateSelectedHg(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Pos.Structure.Hauptgruppe?>(Dc.Project.Hauptgruppen.GetHauptgruppeByNumber(Dc.Project.LastSelectedHg)));
            }
            else
            {
                UpdateSelectedHg(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Pos.Structure.Hauptgruppe?>(null));
            }

            // Priority order: a stored Obergruppe, else the stored Leistungsbuch (falling back to
            // the first used one when it is no longer used), else the first used Leistungsbuch if
            // no Obergruppe is selected.
            if (!string.IsNullOrEmpty(Dc.Project.LastSelectedOg))
            {
                UpdateSelectedOg(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Pos.Structure.Obergruppe?>(Dc.Project.Obergruppen.GetObergruppeByNumber(Dc.Project.LastSelectedOg, Dc.Project.SelectedHg)));
            }
            else if (!string.IsNullOrEmpty(Dc.Project.LastSelectedLb))
            {
                var lb = Dc.Project.Positions.GetUsedLBs().FirstOrDefault(lb => lb.Nummer == Dc.Project.LastSelectedLb) ??
                    Dc.Project.Positions.GetUsedLBs().FirstOrDefault();

                lbSelector.UpdateLb(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Lb.Leistungsbuch?>(lb));
            }
            else if (Dc.Project.SelectedOg == null)
            {
                lbSelector.UpdateLb(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Lb.Leistungsbuch?>(Dc.Project.Positions.GetUsedLBs().FirstOrDefault()));
            }

            priceTableSelectorCalc.Value = Dc.Prt.SelectedPreistabelleCalc;
            priceTableSelectorEst.Value = Dc.Prt.SelectedPreistabelleEst;

            // The cost-group file is set before the cost group inside it, and the selection event
            // is then raised with the resulting SelectedKg.
            LanbeVio.Logics.KostengruppenManager.SetKostengruppenFile(Dc.Config.LastSelectedKgFile, ae);
            LanbeVio.Logics.KostengruppenManager.SetKostengruppe(Dc.Project.LastSelectedKg);
            UpdateSelectedKg(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Preis.Kostengruppe.Kostengruppe>(LanbeVio.Logics.KostengruppenManager.SelectedKg));

            Dc.SelectedTaxId = Dc.Config.LastSelectedTaxId;

            // Ensure virtual Bieter exist in Preisspiegel dictionaries
            EnsureVirtualBietersInDictionary();

            // Fresh opens (startup, restore, new) record the project as recent and refresh the
            // Anbotlegung and Spiegel views. The Mengenberechnung runs only for projects with an
            // old MB when that module is owned, and the grid reloads only if that call returns
            // true.
            if (plm == ProjectLoadMode.Startup || plm == ProjectLoadMode.StartupRestore || plm == ProjectLoadMode.NewProject)
            {
                Dc.ConfigMch.AddOrUpdateRecentProject(Dc.Project.Id, null);

                if (Dc.Project.OldMbExisting && Dc.AccessControl.IsAnyModuleOwned(LanbeVio.ProgramModule.Mengenuebernahme))
                {
                    if (LanbeVio.External.MbHandler.CallMengenberechnung(Dc, Dc.Project, ae))
                    {
                        RefreshMainGrid(AVALibrary.Main.AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, GridRefreshViewMode.PreserveIndex);
                    }
                }

                UpdateAnbotlegung(this, EventArgs.Empty);
                UpdateSpiegel(this, EventArgs.Empty);

                if (Dc.AccessControl.IsAnyModuleOwned(LanbeVio.ProgramModule.Abrechnung))
                {
                    _abreControl.AfterUpdateAbreProject(this, EventArgs.Empty);
                }

                UpdateRecentProjectsMenu(this, EventArgs.Empty);
            }
            else if (plm == ProjectLoadMode.Dtr)
            {
                UpdateCalculatedLv();
            }

            ae.ShowReportWhenError(Dc, Properties.Resources.FormMain_ErrorProjectLoaded, false);
            UpdateFormTitle(this, EventArgs.Empty);

            _formPos?.SetPosition(dataGridViewMain.SelectedRowsMulti);
            _formElemente?.Close();

            // A Dtr load keeps the project's dirty state; every other mode marks the freshly
            // loaded project as unchanged.
            if (plm != ProjectLoadMode.Dtr)
            {
                Dc.Project.IsDirty = false;
            }

            // Passes true for startup, startup-restore and Dtr loads and false otherwise. Autosave
            // is then started last, after the baseline is in place.
            ResetAutosaveBaseline(plm == ProjectLoadMode.Startup || plm == ProjectLoadMode.StartupRestore || plm == ProjectLoadMode.Dtr);
            _abrechnungOldProgram = Dc.ConfigPrg.AlwaysUseOldAbre;
            StartAutosave();

            statusLabelMain.TriggerUpdate();
        }

        /// <summary>
        /// Success is read before any report is shown. The recent list and title are updated
        /// whether or not the save worked. A silent save shows only errors, and the autosave
        /// baseline moves only after a successful save.
        /// </summary>
        private void ProjectSaved(bool silent, LanbeVio.DataTypes.Error.AvaError ae)
        {
            bool successful = ae.IsSuccessful();

            Dc.ConfigMch.AddOrUpdateRecentProject(Dc.Project.Id, null);
            UpdateRecentProjectsMenu(this, EventArgs.Empty);
            UpdateFormTitle(this, EventArgs.Empty);

            if (!silent)
            {
                ae.ShowReportConfirmationInStatusOrError(Dc, statusLabelMain,
                    Properties.Resources.FormMain_SuccessProjectSaved, Properties.Resources.FormMain_ErrorProjectSaved);
            }
            else
            {
                ae.ShowReportWhenError(Dc, Properties.Resources.FormMain_ErrorProjectSaved, true);
            }

            if (successful)
            {
                ResetAutosaveBaseline(false);
            }
        }

        /// <summary>
        /// The recent-project entries sit between the two separators. The old entries are removed
        /// before new ones are inserted, up to RecentProjectCount.
        /// </summary>
        private void UpdateRecentProjectsMenu(object sender, EventArgs e)
        {
            LanbeVio.UiControls.FormUtils.RemoveItemsFromMenu(menuProject, menuProjektSeparator2, menuProjektSeparator3);

            LanbeVio.UiControls.FormUtils.AddRecentProjectsToMenu(
                Dc.ConfigMch,
                menuProject,
                menuProjektSeparator2,
                OnLastProjectClick,
                Dc.ConfigPrg.RecentProjectCount,
                LanbeVio.Logics.LogicProjectIndex.FileType.ProjectFile);
        }

        private void UpdateFormTitle(object sender, EventArgs e)
        {
            Text = $@"{Properties.Resources.FormMain_FormTitle} {Dc.Project.Id}";
            AddTitleSuffix();
        }

        /// <summary>
        /// The Leistungsbuch selector sits Above only when the grid has no rows and neither an
        /// Obergruppe nor a Hauptgruppe is selected; otherwise it sits Below.
        /// </summary>
        private void RefreshControls()
        {
            lbSelector.SelectorMode = dataGridViewMain.Rows.Count == 0 && Dc.Project.SelectedOg == null && (Dc.Project.SelectedHg == null || Dc.Project.SelectedOg != null)
                ? AVALibrary.LbUi.LbSelector.LbSelectorMode.Above
                : AVALibrary.LbUi.LbSelector.LbSelectorMode.Below;

            // The Hauptgruppe selector stays enabled for an empty grid or whenever the project has
            // Obergruppen.
            hgSelector.Enabled = (dataGridViewMain.Rows.Count == 0) || (Dc.Project.Obergruppen.Count > 0);

            Invoke(() => posAddControl.RefreshControl());

            menuEinstellungenOgsZusammenfassen.Checked = Dc.Project.GetUnitedOg(Dc.Project.SelectedHg);
        }
        #endregion

        #region project load
        /// <summary>
        /// Ticks during a load or file operation do nothing and leave the timer running. The timer
        /// stops only once the pending flag is clear, so a refresh that leaves it set is retried on
        /// the next tick.
        /// </summary>
        private void timerUpdateSpiegel_Tick(object sender, EventArgs e)
        {
            if (IsLoading || _fileOperationInProgress)
            {
                return;
            }

            if (_spiegelUpdatePending)
            {
                RefreshSpiegel();
            }

            if (!_spiegelUpdatePending)
            {
                timerUpdateSpiegel.Stop();
            }
        }

        /// <summary>
        /// Skips when loading, suspended, already saving or in read-only mode. A save starts only
        /// if a fingerprint can be built and the autosave state accepts it. CompleteSave runs in
        /// finally with that fingerprint and the result, so a thrown save still ends the running
        /// state.
        /// </summary>
        private async void timerAutosave_Tick(object sender, EventArgs e)
        {
            if (IsLoading || _autosaveState.IsSuspended || _autosaveState.IsSaveRunning || Dc.ReadOnlyMode)
            {
                return;
            }

            LanbeVio.DataTypes.Error.AvaError ae = new LanbeVio.DataTypes.Error.AvaError(Properties.Resources.FormMain_SaveProject);

            if (!LanbeVio.FileOperations.Backup.AutosaveFingerprint.TryCreate(Dc, ae, out string? fingerprint) ||
                !_autosaveState.TryBeginSave(fingerprint))
            {
                return;
            }

            bool saveSuccessful = false;

            try
            {
                saveSuccessful = await SaveAutosave(ae);

                if (saveSuccessful)
                {
                    textBoxDebug.AppendText(string.Format(Properties.Resources.FormMain_AutosaveSavedAtTimestamp, DateTime.Now));
                }
            }
            catch (Exception ex)
            {
                ae.OnError(ex, "Autosave");
            }
            finally
            {
                _autosaveState.CompleteSave(fingerprint, saveSuccessful);
            }
        }

        /// <summary>
        /// A second request while one is running only shows an error. Autosave is stopped before
        /// the load. The nested finally resumes autosave even if resetting the flag, the progress
        /// bar or the controls throws.
        /// </summary>
        private async Task StartFileOperationAsync(LanbeVio.FileOperations.FileOperation lo, LanbeVio.DataTypes.Error.AvaError ae)
        {
            if (_fileOperationInProgress)
            {
                LanbeVio.UiControls.FormUtils.ShowMessageBoxError(Properties.Resources.FormMain_OperationAlreadyInProgress);

                return;
            }

            StopAutosave();

            try
            {
                await LoadProjectAsync(lo, ae);
            }
            catch (Exception ex)
            {
                // Marks the load as failed and reports it, so an exception from the load does not
                // escape this async method.
                _projectLoadFailed = true;
                ae.OnError(ex, "", true);
                ae.ShowReportWhenError(Dc, Properties.Resources.FormMain_ErrorProjectLoaded, true);
            }
            finally
            {
                try
                {
                    _fileOperationInProgress = false;
                    toolStripProgressBar.Visible = false;
                    SetActionBarControlsEnabled(true);
                }
                finally
                {
                    ResumeAutosave();
                }
            }
        }

        /// <summary>
        /// The variant combo is toggled separately because SetVarianteControl may have taken it out
        /// of the action bar, where the loop would not reach it.
        /// </summary>
        private void SetActionBarControlsEnabled(bool set)
        {
            menuStripMain.Enabled = set;
            tabControlMain.Enabled = set;
            splitContainerMain.Enabled = set;

            foreach (Control c in tableLayoutPanelActionBar.Controls)
            {
                c.Enabled = set;
            }

            comboBoxVariante.Enabled = set;
        }

        /// <summary>
        /// Remembers the operation and dispatches on it, returning false for an empty source path
        /// or an unknown operation. A plain load resets Dc to a new project, loads into Dc.Project
        /// and replaces Dc.Config with the loaded configuration.
        /// </summary>
        private bool RunFileOperation(LanbeVio.FileOperations.FileOperation fop, LanbeVio.DataTypes.Error.AvaError ae)
        {
            _currentLoadOperation = fop;

            switch (_currentLoadOperation)
            {
                case LanbeVio.FileOperations.FileOperation.ImportProject:
                {
                    if (_proMerge.IsEmpty())
                    {
                        return false;
                    }

                    LanbeVio.Config.ProjectConfig config = default;
                    // The import source is loaded into Dc.ProjectMerge, not into the open project,
                    // which the merge then updates.
                    LanbeVio.FileOperations.FileHandler.LoadLvData(Dc, ref Dc.ProjectMerge, _proMerge, ae, false, _projectLoadNewFormat, out config, LanbeVio.FileOperations.ProjectType.Lv);

                    LanbeVio.Logics.LogicLvmMerge lvm = new LanbeVio.Logics.LogicLvmMerge(ae, Dc.Project, Dc.ProjectMerge);
                    LanbeVio.Logics.MergeParams mergeParams = new LanbeVio.Logics.MergeParams(_proMergeAddMengen);

                    if (LanbeVio.Logics.LogicLvmMerge.CheckProjectMergePossibility(Dc.Project, Dc.ProjectMerge, ae))
                    {
                        // The check pass runs first and must succeed before the merge pass
                        // starts; if it fails, the merge is skipped.
                        lvm.MergeProjects(mergeParams, LanbeVio.Logics.LogicLvmMerge.Mode.Check);

                        if (!ae.IsSuccessful())
                        {
                            return false;
                        }

                        lvm.MergeProjects(mergeParams, LanbeVio.Logics.LogicLvmMerge.Mode.Merge);

                        return ae.IsSuccessful();
                    }

                    // Reached only when CheckProjectMergePossibility fails, so a merge that is not
                    // possible ends as an exception rather than as false.
                    throw new Exception(Properties.Resources.FormMain_CanceldProjectImport);
                }
                case LanbeVio.FileOperations.FileOperation.LoadProject:
                {
                    if (_proMain.IsEmpty())
                    {
                        return false;
                    }

                    LanbeVio.FileOperations.FileHandler.NewProject(Dc, ae);
                    bool result = LanbeVio.FileOperations.FileHandler.LoadLvData(Dc, ref Dc.Project, _proMain, ae, false, _projectLoadNewFormat, out LanbeVio.Config.ProjectConfig configLoaded);
                    Dc.Config = configLoaded;

                    return result;
                }
                case LanbeVio.FileOperations.FileOperation.RestoreProject:
                {
                    return LanbeVio.FileOperations.FileHandler.RestoreProject(Dc, out Dc.Project, _projectLoadNewFormat, ae);
                }
                case LanbeVio.FileOperations.FileOperation.NewProject:
                {
                    return LanbeVio.FileOperations.FileHandler.NewProject(Dc, ae);
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Resets and reloads billing data only when the Abrechnung module is owned; otherwise it
        /// does nothing.
        /// </summary>
        public void LoadAbre(LanbeVio.DataTypes.Error.AvaError ae)
        {
            if (Dc.AccessControl.IsAnyModuleOwned(LanbeVio.ProgramModule.Abrechnung))
            {
                _abreControl.ResetAbre();
                _abreControl.LoadAbre(ae);
            }
        }

        /// <summary>
        /// The reset and async load run only for owned Abrechnung modules. The after-update call
        /// below runs in every case.
        /// </summary>
        private async Task LoadAbreAsync(LanbeVio.DataTypes.Error.AvaError ae)
        {
            if (Dc.AccessControl.IsAnyModuleOwned(LanbeVio.ProgramModule.Abrechnung))
            {
                _abreControl.ResetAbre();
                await _abreControl.LoadAbreAsync(ae);
            }

            // The billing view shows the billing the opened project holds, as the billing window
            // does after its load (it kept the periods and invoices of the project before).
            _abreControl.AfterUpdateAbreProject(this, EventArgs.Empty);
        }

        /// <summary>
        /// The UI callback ignores reports once the form is disposing or disposed. It clamps the
        /// percentage to the bar's range, so 120 on a 0 to 100 bar shows 100. A second callback
        /// writes each message to the log under a category suffixed with the progress Id.
        /// </summary>
        private LanbeVio.UiControls.AvaUiProgress CreateStatusBarProgress(LanbeVio.DataTypes.Error.AvaError ae)
        {
            return new LanbeVio.UiControls.AvaUiProgress(
                ae,
                progress =>
                {
                    if (IsDisposed || Disposing)
                    {
                        return;
                    }

                    statusLabelMain.Text = progress.Message;
                    toolStripProgressBar.Value = Math.Clamp(progress.Percentage, toolStripProgressBar.Minimum, toolStripProgressBar.Maximum);
                },
                progress => Dc.WriteLog(progress.Message, "ProjectMainLoad" + progress.Id));
        }
        #endregion

        #region element update negative
        /// <summary>
        /// Clicks while an open is under way or while a live Elemente form is still loading are
        /// ignored. Event handlers are attached only when a new form is created, so an existing
        /// form is just brought to the front instead of being subscribed twice.
        /// </summary>
        private void buttonElemente_Click(object sender, EventArgs e)
        {
            if (_openingElemente || _formElemente is { IsLoading: true, IsDisposed: false })
            {
                return;
            }

            _openingElemente = true;

            try
            {
                if (_formElemente == null || _formElemente.IsDisposed)
                {
                    _formElemente = new Elemente.FormElemente(Dc);
                    _formElemente.ProjectPositionsUpdated += UpdateFromInsertedElemente;

                    _formElemente.LbUpdated += UpdateSelectedLb;
                    _formElemente.OgUpdated += UpdateSelectedOg;
                    _formElemente.HgUpdated += UpdateSelectedHg;
                    _formElemente.Show(this);
                }
                else
                {
                    _formElemente.BringToFront();
                }
            }
            finally
            {
                _openingElemente = false;
            }
        }
        #endregion

        /// <summary>
        /// Nothing happens when there is no current row or when its type is Og or lower in the
        /// PosTyp order; only rows ranked above Og open the position form.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            LanbeVio.DataTypes.Pos.Position currentPos = dataGridViewMain.GetCurrentPosition();

            if (currentPos == null || currentPos.Typ <= LanbeVio.DataTypes.Pos.Enums.PosTyp.Og)
            {
                return;
            }

            CallFormPos(true);
        }
    }
}

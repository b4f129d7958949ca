/*
 * Opens, reuses and refreshes the secondary windows of the main form, then reacts to what they
 * report back. Modal dialogs are built in using blocks: their events are wired to main-form
 * refresh handlers such as RefreshDataGrid, UpdatePreistabelle or UpdateSpiegel before ShowDialog,
 * and the dialog is disposed when it closes. Modeless windows are kept in fields (_formLt,
 * _formPos, _formSearch, _formAuswertung, _formTranslation) and are created again only when the
 * field is null or disposed. The file import and export paths stop autosave and resume it in a
 * finally block. Many branches depend on Dc.CurrentModule.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AVAAbrechnung;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVALibrary.ExchangeUi;
using AVALibrary.General;
using AVALibrary.KgUi;
using AVALibrary.LbUi;
using AVALibrary.Main;
using AVALibrary.PreistabelleUi;
using AVALibrary.TextBrowser;
using AVAUI.Elemente;
using AVAUI.Groups;
using AVAUI.ImportExport;
using AVAUI.Preistabellen;
using AVAUI.Print;
using AVAUI.Properties;
using AVAUI.Spiegel;

namespace AVAUI.General
{
    public partial class FormMain : AvaForm, FormPositionSelection.IPosInsertCallback, ISearchControlPosition, ISearchControl
    {
        #region Set & Call

        /// <summary>
        /// Chooses the calculated LV and bidder for the current module. In Lv this is _clv with
        /// Dc.Project.LocalBieter. In Preisspiegel it is the Spiegel's CurrentBieter, and the LV
        /// comes from _cs.CalculatedLvs only when that bidder is a BieterSpiegel and _cs exists. In
        /// any other module, or when either value stays null, TextVariables.SetCalculatedLv is not
        /// called.
        /// </summary>
        private void SetCalculatedVariables()
        {
            // The typed null casts give the var locals their types so the branches below can
            // assign to them.
            var clv = (CalculatedLeistungsverzeichnis)null;
            var bieter = (BieterClass)null;

            if (Dc.CurrentModule == ProgramModule.Lv)
            {
                clv = _clv;
                bieter = Dc.Project.LocalBieter;
            }
            else if (Dc.CurrentModule == ProgramModule.Preisspiegel)
            {
                bieter = Dc.Project.Spiegel?.CurrentBieter;
                if (bieter is BieterSpiegel bieterSpiegel && _cs != null)
                    clv = _cs.CalculatedLvs[bieterSpiegel.BieterNumber];
            }

            if (clv != null && bieter != null)
                TextVariables.SetCalculatedLv(Globals.Tv, clv, bieter.Company, bieter.Person, Dc.Config,
                    Dc.Project.CurrentVariantengruppe);
        }

        private void CallPrintSpiegelSonderauswertung(SpiegelSonderauswertungType mode)
        {
            // The print dialog opens only when SelectBieter returns true.
            if (!SelectBieter(false, true, true))
                return;

            using (var form = new FormPrintSpiegelSonderauswertung(Dc, Dc.Config.DpSpiegelSonderauswertung, mode))
                form.ShowDialog();
        }

        private void CallFormFileImport(DataExchangeFileFormat norm, string file = "")
        {
            // _openingFileImport guards against re-entry: a second call while an import is already
            // running returns at once. The finally block below clears the flag and resumes
            // autosave on every exit path, including the early return for Abrechnung.
            if (_openingFileImport)
            {
                return;
            }

            _openingFileImport = true;
            StopAutosave();

            try
            {
                // In Abrechnung every format except Gaeb90 is passed to _abreControl's own import.
                // Gaeb90 falls through to FormLvImport.
                if (Dc.CurrentModule == ProgramModule.Abrechnung && norm != DataExchangeFileFormat.Gaeb90)
                {
                    _abreControl.RunFormLvImport(norm, file);
                    return;
                }

                // _formLt is passed by ref, so the dialog can reassign the langtext window field.
                using (var form =
                       new FormLvImport(Dc, ref _formLt, norm, file, _abreControl))
                {
                    // Handlers are attached before the modal ShowDialog so that events the dialog
                    // raises while open reach the main form. The using block disposes the dialog
                    // together with these subscriptions.
                    form.PreisanteileChanged += RefreshDataGrid;
                    form.UpdateFormMain += UpdateAfterLvImport;
                    form.UpdateFormMainSpiegel += UpdateSpiegel;
                    form.LoadAbre += FormLvImportOnLoadAbre;
                    form.ShowDialog(this);
                }
            }
            finally
            {
                _openingFileImport = false;
                ResumeAutosave();
            }
        }

        /// <summary>
        /// Collects errors from LoadAbre in one AvaError, notifies _abreControl, and then hands the
        /// collected errors to ShowReportWhenError.
        /// </summary>
        private void FormLvImportOnLoadAbre(object sender, EventArgs e)
        {
            var ae = new AvaError("Abrechnung laden");
            LoadAbre(ae);
            _abreControl.AfterUpdateAbreProject(this, EventArgs.Empty);
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Abrechnung");
        }

        private void CallFormKostengruppen()
        {
            // Preselects the index of KostengruppenManager.SelectedKg, or an empty string when no
            // Kostengruppe is selected.
            using (var kgOptions = new FormKostengruppenOverview(Dc, KostengruppenManager.SelectedKg?.Index ?? ""))
            {
                kgOptions.UpdateResetAllKgs += RefreshDataGrid;
                kgOptions.UpdateExistingKg += RefreshDataGrid;
                kgOptions.UpdateKgSelected += UpdateSelectedKg;
                kgOptions.ShowDialog();
            }
        }

        /// <summary>
        /// With onlyUpdate set, no window is created; only an open langtext window is refreshed, as
        /// UpdatePositionstext does. The data source (Dc.AbreData in Abrechnung, otherwise
        /// Dc.Project) and the parent are fixed when the window is created. A later module switch
        /// keeps them until the window has been disposed and is created again.
        /// </summary>
        private void CallFormLangtext(bool onlyUpdate, Position position, Control parent)
        {
            if (!onlyUpdate)
            {
                if (_formLt == null || _formLt.IsDisposed)
                {
                    _formLt = new FormLangtextView(Dc, Dc.CurrentModule == ProgramModule.Abrechnung ? Dc.AbreData : Dc.Project,
                        parent, FormLangtextView.FormMode.ViewOnly);
                    _formLt.EditPressed += OnFormLangtextEditButtonPressed;
                    _formLt.DeletePressed += LangtextFormOnRemovePressed;
                    _formLt.SendNavKey += FormLtOnSendNavKey;
                }
            }

            if (_formLt != null && !_formLt.IsDisposed)
            {
                _formLt.Show();

                // A null position falls back to the grid's current position. If that is also null,
                // ContentId 0 is passed.
                position ??= dataGridViewMain.GetCurrentPosition();

                _formLt.SetLangtextView(position, true, GetBieterLueckenDictionary(), position?.ContentId ?? 0, ContentOrigin.Normal);
                // The window is raised only while no grid cell is being edited.
                if (!dataGridViewMain.IsCurrentCellInEditMode)
                    _formLt.BringToFront();
            }
        }

        private void OnFormLangtextEditButtonPressed(object sender, EventArgs e)
        {
            // Edit requests are ignored unless the langtext window was opened with
            // dataGridViewMain as its parent.
            if (_formLt.ParentControl != dataGridViewMain)
                return;

            var currentPos = dataGridViewMain.GetCurrentPosition();
            
            CallFormPosSelectionEdit(currentPos);
        }

        private void LangtextFormOnRemovePressed(object sender, EventArgs e)
        {
            // Deleting goes through buttonDelete so that it follows the same path as the toolbar
            // button.
            buttonDelete.PerformClick();
        }

        /// <summary>
        /// Handles three cases. A null position does nothing. A standard position outside the local
        /// LB is refused while EnableEditStandardPos is off. A non-standard position, or a standard
        /// one from the local LB, is edited as a Zusatzposition; the remaining standard positions
        /// open their master text from Dc.Ptm.
        /// </summary>
        private void CallFormPosSelectionEdit(Position currentPos)
        {
			if (currentPos == null)
				return;

			bool standardPosEditForbidden = currentPos.IsStandardPos && !Dc.ConfigPrg.EnableEditStandardPos &&
                                          !currentPos.Leistungsbuch.IsLocalLb();
            if (standardPosEditForbidden)
                return;

			bool editAsZusatzposition = !currentPos.IsStandardPos || (currentPos.IsStandardPos && currentPos.Leistungsbuch.IsLocalLb());
            // On the first edit a Positionstext copy is added under its TextIndex. Later edits
            // reuse that entry, so the indexer below finds it either way.
            if (editAsZusatzposition)
            {
                // Keine Standardposition
                if (!Dc.Project.Zusatzpositionen.Contains(currentPos.TextIndex))
                    Dc.Project.Zusatzpositionen.Add(new Positionstext(currentPos));

                CallFormPosSelection(new PositionstextAuswahlEventArgs(Dc.Project.Zusatzpositionen[currentPos.TextIndex],
                    currentPos.ContentId, ContentOrigin.Normal, currentPos, Dc.Project.Positions.GetUsedLBs()), true);
            }
            else
            {
                // Standardposition
                CallFormPosSelection(new PositionstextAuswahlEventArgs(
                    Dc.Ptm.GetPositionstextStamm(currentPos, _aePositionstextLoad), currentPos.ContentId, ContentOrigin.Normal, currentPos, Dc.Project.Positions.GetUsedLBs()), true);
            }
        }

        private void FormLtOnSendNavKey(object sender, EventArgsTyped<Keys> e)
        {
            // Navigation keys from the langtext window go to the Abrechnung grid in that module
            // and to the main grid otherwise.
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
                _abreControl.SendKeyToGrid(e.Value);
            else
                SendKeyToGrid(e.Value);
        }

        private void CallFormLueckenAll()
        {
            // SelectBieter's result is not used here. The access check below alone decides whether
            // the dialog opens.
            if (Dc.Project.Spiegel != null)
                SelectBieter(false, true, false);

            var access = LogicLuecken.GetCurrentLueckenAccess(Dc, Dc.Project.Positions);
            if (access == Positionsluecke.Access.None)
                return;

            using (var lueckenOptions =
                   new FormPositionsluecken(Dc, Dc.Project, Dc.Project.Positions, access))
            {
                // The grid is refreshed only when the dialog closes with OK.
                if (lueckenOptions.ShowDialog() == DialogResult.OK)
                    RefreshDataGrid(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// _formPos is created, wired to eight handlers and shown only when missing or disposed.
        /// SetPosition then runs on every call, so an open window always receives the grid's
        /// current multi-row selection.
        /// </summary>
        private void CallFormPos(bool bringToFront)
        {
            if (_formPos == null || _formPos.IsDisposed)
            {
                _formPos = new FormPositionOptions(Dc, new LeistungsPositionControl());
                _formPos.InitData(Dc.Project, Dc.Project);
                _formPos.GridPositionsUpdated += FormPosOnGridPositionsUpdated;
                _formPos.MengeFocused += FormPosOnMengeFocused;
                _formPos.UpdateCalculation += FormPosOnUpdateCalculation;
                _formPos.FocusParent += FormPosOnFocusParent;
                _formPos.CallFormMengenberechnungPos += FormPosOnCallFormMengenberechnungPos;
                _formPos.CallFormPosSelection += FormPosOnCallFormPosSelection;
                _formPos.CallFormLueckenPos += FormPosOnCallFormLueckenPos;
                _formPos.SendKeys += FormPosOnSendKeys;
                _formPos.Show();
            }

            _formPos.SetPosition(dataGridViewMain.SelectedRowsMulti);

            // UpdateFormPos passes false so that a selection refresh does not raise the window.
            if (bringToFront && !dataGridViewMain.IsCurrentCellInEditMode)
                _formPos.BringToFront();
        }

        private void FormPosOnCallFormPosSelection(object sender, EventArgsTyped<Position> e)
        {
            CallFormPosSelectionEdit(e.Value);
        }

        private void FormPosOnCallFormMengenberechnungPos(object sender, EventArgsTyped<Position> e)
        {
            CallMengenberechnung(e.Value);
        }

        private void FormPosOnGridPositionsUpdated(object sender, EventArgsTyped<PositionCollection> e)
        {
            // PreserveIndex keeps the grid's current row after the refresh.
            RefreshDataGrid(sender, e, GridRefreshViewMode.PreserveIndex);
        }

        private void FormPosOnFocusParent(object sender, EventArgs e)
        {
            Focus();
        }

        private void FormPosOnUpdateCalculation(object sender, EventArgs e)
        {
            // A calculation change in _formPos updates Anbotlegung, Kostenschaetzung and the
            // Spiegel in this order.
            UpdateAnbotlegung(sender, EventArgs.Empty);
            UpdateKostenschaetzung(sender, EventArgs.Empty);
            UpdateSpiegel(sender, e);
        }

        private void FormPosOnMengeFocused(object sender, EventArgsTyped<bool> e)
        {
            // MengeIsFocused follows the focus of the quantity field in _formPos;
            // FocusFormPosOptions also sets it to true.
            MengeIsFocused = e.Value;
        }

        private void FormPosOnCallFormLueckenPos(object sender, EventArgsTyped<Position> e)
        {
            CallFormLueckenPos(e.Value);
        }
        private void FormPosOnSendKeys(object sender, KeyEventArgs e)
        {
            dataGridViewMain.SendKey(e.KeyCode);
        }

        /// <summary>
        /// Legt das <see cref="_formPos"/> in den Fokus.
        /// </summary>
        public void FocusFormPosOptions()
        {
            // An open _formPosSelection is raised even when _formPos is missing. The rest runs
            // only for an open _formPos: it reloads the selection, raises the window and focuses
            // the quantity for the current position's group. With no current position, null is
            // passed to GetUnitedOg.
            if (_formPosSelection is { IsDisposed: false })
                _formPosSelection.BringToFront();

            if (_formPos == null || _formPos.IsDisposed)
                return;

            var pos = dataGridViewMain.GetCurrentPosition();
            _formPos.SetPosition(dataGridViewMain.SelectedRowsMulti);
            _formPos.BringToFront();
            _formPos.FocusMenge(Dc.Project.GetUnitedOg(pos?.Hauptgruppe));
            MengeIsFocused = true;
        }

        public bool IsFormPosOptionsDisposed()
        {
            return _formPos == null || _formPos.IsDisposed;
        }

        private void CallFormElementeToFront()
        {
            if (_formElemente is { IsDisposed: false })
                _formElemente.BringToFront();
        }

        private void CallFormPreistabellenExport()
        {
            // All is true for an empty sequence, so a project with no positions also gets this
            // warning, as does one whose positions all lack an LB or use the local LB.
            if (Dc.Project.Positions.All(p => p.Leistungsbuch == null || p.Leistungsbuch.IsLocalLb()))
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormMain_PreistabellenExport_FailPricesCantBeSaveInLocalLb);
                return;
            }

            // Only Lv and Kostenschaetzung open an export dialog; other modules do nothing after
            // the check.
            if (Dc.CurrentModule == ProgramModule.Lv)
            {
                using (var pteOptions = new FormPreistabellenExport(Dc))
                {
                    pteOptions.UpdatePreistabelle += UpdatePreistabelle;
                    pteOptions.ShowDialog();
                }
            }
            else if (Dc.CurrentModule == ProgramModule.Kostenschaetzung)
            {
                using (var pteOptions = new FormKostenschaetzungExport(Dc,
                           FormKostenschaetzungExport.Mode.Kostenschaetzung))
                    pteOptions.ShowDialog();
            }
        }

        private void CallFormPreistabellenReplace()
        {
            // Replacing needs at least one project estimate price; with zero entries only the
            // warning is shown.
            if (Dc.Project.ProjektSchaetzpreise.Count == 0)
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormMain_NoLocalSchaetzpreiseExisting);
                return;
            }

            using (var form = new FormPreistabellenReplaceLocalPreise(Dc))
            {
                form.UpdatePreistabelle += UpdatePreistabelle;
                form.UpdateFormMain += RefreshDataGrid;
                form.ShowDialog();
            }
        }

        private void CallFormPreistabellenImport()
        {
            using (var pteOptions = new FormPreistabellenImport(Dc))
            {
                pteOptions.UpdateFormMain += RefreshDataGrid;
                pteOptions.UpdatePreistabelle += UpdatePreistabelle;
                pteOptions.UpdateAngebot += UpdateAnbotlegung;
                pteOptions.ShowDialog();
            }
        }

        private void CallFormPreistabellenVerwaltung(Preistabelle.Type ptt)
        {
            using (var form = new FormPreistabellenVerwaltung(Dc, ptt))
            {
                // Both handlers run on each selection change, in subscription order: the price
                // table first, then the position browser.
                form.UpdateSelectedPreistabelle += UpdatePreistabelle;
                form.UpdateSelectedPreistabelle += UpdateLpAuswahlReInit;
                form.UpdateAngebot += UpdateAnbotlegung;
                form.UpdateKostenschaetzung += UpdateKostenschaetzung;
                form.UpdateDataGridView += RefreshDataGrid;
                form.ShowDialog();
                // For KalkuliertePreise, price indexes, grid and Kostenschaetzung are recalculated
                // after the dialog closes, whatever events fired while it was open.
                if (ptt == Preistabelle.Type.KalkuliertePreise)
                {
                    UpdatePreisIndexes(form, EventArgs.Empty);
                    RefreshDataGrid(form, EventArgs.Empty);
                    UpdateKostenschaetzung(form, EventArgs.Empty);
                }
            }
        }

        private void CallFormSuchen()
        {
            // The search window is created and registered with the grid through InitSearchControl
            // only once per instance. Later calls only show and raise it.
            if (_formSearch == null || _formSearch.IsDisposed)
            {
                _formSearch = new FormPosSearch(Dc, Dc.Project.Hauptgruppen, Dc.Project.Obergruppen, this);
                _formSearch.InitData(Dc.Project);
                dataGridViewMain.InitSearchControl(_formSearch);
            }

            _formSearch.Show();
            _formSearch.BringToFront();
        }

        private void CallFormVariantenDefinition(VarType vt)
        {
            using (var varOptions =
                   new FormVariantenDefinition(Dc, Dc.Project.Varianten, vt, Dc.Project.CurrentVariantengruppe?.Nummer ?? "", false))
            {
                varOptions.ListUpdated += UpdateVarianten;
                varOptions.UpdatePositions += RefreshDataGrid;
                varOptions.UpdatePositions += UpdateSpiegel;
                varOptions.ShowDialog();

                // After the dialog closes, the variant returned by GetVariante is applied,
                // whatever the dialog result.
                UpdateVariante(varOptions, new EventArgsTyped<Variantengruppe>(varOptions.GetVariante(Dc.Project.Varianten)));
            }
        }

        private void CallFormVariantengruppenZusammenstellung()
        {
            // The dialog opens only when the validation result's ShowReportWhenError call returns
            // true.
            if (LogicProject
                .ValidateZzVarVariantengruppeDefinition(Dc.Project)
                .ShowReportWhenError(Dc, Resources.FormMain_CallFormVariantengruppenzusammenstellungError))
            {
                using (var pteOptions = new FormVariantengruppenZusammenstellung(Dc))
                {
                    pteOptions.UpdateVariantenFormMain += UpdateVarianten;
                    pteOptions.UpdatePositionsFormMain += RefreshDataGrid;
                    pteOptions.ShowDialog();
                }
            }
        }
        
        private void CallFormFileExport(DataExchangeFileFormat norm)
        {
            StopAutosave();

            try
            {
                SelectBieter(false, false, false);

                if (Dc.CurrentModule == ProgramModule.Preisspiegel)
                {
	                // With no current bidder in Preisspiegel, the grid's SelectedIndex text is
	                // read as a bidder number. For example, "3" looks up key 3, and only a virtual
	                // bidder 3 becomes CurrentBieter. A non-numeric index, a missing key or a
	                // non-virtual bidder leaves it null.
	                if ((Dc.Project.Spiegel?.CurrentBieter == null) && int.TryParse(dataGridViewSpiegel.SelectedIndex, out var newBieterNumber))
                    {
						// The ?? false covers a null Spiegel, where the TryGetValue call yields
						// null.
						if (((Dc.Project.Spiegel?.BieterDictionary.TryGetValue(newBieterNumber, out var bieter)) ?? false) && bieter.IsVirtualBieter)
                        {
							Dc.Project.Spiegel.CurrentBieter = bieter;
                            UpdateBieterSelection();
                        }
					}
				}


                using (var options = new FormLvExport(Dc, Dc.Project, norm))
                {
                    // In Preisspiegel, UpdateSpiegel is subscribed before RefreshDataGrid, so on
                    // UpdateFormMain it runs first.
                    if (Dc.CurrentModule == ProgramModule.Preisspiegel)
                        options.UpdateFormMain += UpdateSpiegel;

                    options.PreisIndexUpdated += UpdatePreisIndexes;
                    options.UpdateFormMain += RefreshDataGrid;
                    options.ShowDialog();
                }
            }
            finally
            {
                ResumeAutosave();
            }
        }

        private void CallFormFileExportLb()
        {
            // Autosave is paused for the LB export dialog and resumed in finally, even if the
            // dialog throws.
            StopAutosave();

            try
            {
                using (var options = new FormLbExport(Dc))
                {
                    options.ShowDialog();
                }
            }
            finally
            {
                ResumeAutosave();
            }
        }

        /// <summary>
        /// Returns a freshly constructed ProjectName that stays unfilled unless the dialog ends
        /// with OK, so callers must check its fields. _proMergeAddMengen changes only for an OK
        /// result in merge mode.
        /// </summary>
        private ProjectName CallProjectBrowser(bool merge)
        {
            var pn = new ProjectName();

            using (var pfmOptions = new FormProjectOpenDialog(Dc,
                       ProjectTreeBrowser.GetModeFromModule(Dc.CurrentModule), merge
                           ? FormProjectOpenDialog.Mode.MergeProject
                           : FormProjectOpenDialog.Mode.OpenProject))
            {
                pfmOptions.UpdateRecentProjects += UpdateRecentProjectsMenu;
                pfmOptions.ShowDialog();
                if (pfmOptions.DialogResult == DialogResult.OK)
                {
                    pn.AvaProjectPath = pfmOptions.SelectedProjectPath;
                    pn.Name = pfmOptions.ProjectName;
                    pn.LeistungsverzeichnisName = pfmOptions.LvName;
                    if (merge)
                        _proMergeAddMengen = pfmOptions.AddMenge;
                }

                return pn;
            }
        }

        private void CallSpiegelAuswertung()
        {
            // Needs a Spiegel with at least one bidder, and among them at least one bidder that is
            // both non-virtual and active.
            if (Dc.Project.Spiegel == null || Dc.Project.Spiegel.BieterDictionary.Count == 0)
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormMain_PreisspiegelEmpty);
                return;
            }

            if (!Dc.Project.Spiegel.BieterDictionary.Values.Any(bs => !bs.IsVirtualBieter && bs.IsActive))
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormMain_NoBietersSelected);
                return;
            }

            if (_formAuswertung == null || _formAuswertung.IsDisposed)
            {
                // The evaluation window is modeless and owned by the main form. It is created once
                // and raised on later calls.
                _formAuswertung = new FormSpiegelAuswertung(Dc, Dc.Project);
                _formAuswertung.Show(this);
            }

            _formAuswertung.BringToFront();
        }

        private void CallFormTranslation(AvaError ae)
        {
            if (_formTranslation == null || _formTranslation.IsDisposed)
            {
                // ae reaches only a newly created window. An open window keeps the AvaError it was
                // created with and is only raised.
                _formTranslation = new FormTranslation(Dc, ae);
                _formTranslation.Show();
            }
            else
            {
                _formTranslation.BringToFront();
            }
        }
        #endregion

        #region Update

        private void UpdateAfterLbImport(object sender, EventArgsTyped<Leistungsbuch> e)
        {
            // Bei leerer Datenhaltung in diese LB wechseln
            if (Dc.Project.Positions.Count == 0)
                UpdateSelectedLb(sender, e.Value);
        }

        private void UpdateAfterLvImport(object sender, EventArgs e)
        {
            // After an LV import the project goes through ProjectLoaded in Dtr mode, with errors
            // collected under this AvaError.
            var ae = new AvaError("Projekt importieren");
            ProjectLoaded(ProjectLoadMode.Dtr, ae);
        }
        

        private void UpdateCurrentModule(object sender, EventArgsTypedUpdate<ProgramModule> e)
        {
            // _lastModule records the module being left, except when _abrechnungOldProgram is set
            // and the module being left is Abrechnung; in that case the earlier value is kept.
            if (!_abrechnungOldProgram || Dc.CurrentModule != ProgramModule.Abrechnung)
                _lastModule = Dc.CurrentModule;

            // The new module is set before the calls below so that they already see it.
            // Mengenermittlung runs CallMengenberechnung(null) right away and refreshes on OK.
            // Baukoordination opens only when Dc.SiGe is not null.
            Dc.CurrentModule = e.NewValue;

            if (e.NewValue == ProgramModule.Mengenermittlung && DialogResult.OK == CallMengenberechnung(null))
                RefreshDataGrid(this, EventArgs.Empty);
            if (e.NewValue == ProgramModule.Baukoordination && Dc.SiGe != null)
                CallBaukoordination();
            SetTabThroughModule(Dc.CurrentModule);
            SetForm();
        }

        private void UpdateFromInsertedElemente(object sender, EventArgs e)
        {
            RefreshDataGrid(sender, e);
            lbSelector.UpdateLb(sender, new EventArgsTyped<Leistungsbuch>(Dc.Project.SelectedLb));
            // Control.Invoke runs the call synchronously on the thread that owns the form's
            // handle.
            Invoke((Action)CallFormElementeToFront);
        }

        private void UpdateFormPos()
        {
            // Refreshes only an open _formPos and only when at least one row is selected, without
            // raising it.
            if (_formPos is { IsDisposed: false } && dataGridViewMain.SelectedRowsMulti.Count > 0)
                CallFormPos(false);
        }

        private void UpdateLpAuswahl()
        {
            if (_formPosSelection != null && !_formPosSelection.IsDisposed)
                _formPosSelection.RefreshBrowserDataGrid();
        }

        private void UpdateLpAuswahlReInit(object sender, EventArgs e)
        {
            // Event-handler variant of UpdateLpAuswahl with the same effect.
            if (_formPosSelection != null && !_formPosSelection.IsDisposed)
                _formPosSelection.RefreshBrowserDataGrid();
        }

        private void UpdatePositionstext(object sender, PositionstextEventArgs e)
        {
            var posTextOld = false;

            if (e == null)
                return;
            // posTextOld becomes true when any text in PtList is used by at least one position.
            foreach (var pt in e.PtList)
                if (Dc.Project.Positions.CountTextIndexInPositions(pt.TextIndex) > 0)
                    posTextOld = true;

            // Update, wenn es die Langtexte in der Datenhaltung gibt
            // (es wurde z.B. eine Posotionstext ausgetauscht)
            if (posTextOld)
            {
                // The grid is reloaded in ProjectLoad mode with its row kept, and an open langtext
                // window is refreshed but not created.
                RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad,
                    GridRefreshViewMode.PreserveIndex);
                CallFormLangtext(true, null, dataGridViewMain);
            }

            // The browser is not refreshed when the event came from _formPosSelection itself.
            if (sender != _formPosSelection)
                UpdateLpAuswahl();
        }

        private void UpdatePreisIndexes(object sender, EventArgs e)
        {
            // Reloads the price index input from the current config before the estimates are
            // recalculated with the same indexes.
            preisIndexEingabe.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes,
                Dc.Config.Preisanteile);

            // Only SchaetzDatenPreisProjekt entries are recalculated, each from its own average
            // price (GetMittelPreis); other estimate types stay unchanged.
            foreach (var schaetzung in Dc.Project.ProjektSchaetzpreise)
                if (schaetzung is SchaetzDatenPreisProjekt spp)
                    spp.SetPreis(schaetzung.GetMittelPreis(), Dc.Config.PreisIndexes);
        }
    }
    #endregion
}

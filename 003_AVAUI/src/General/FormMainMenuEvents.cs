/*
 * Menu handlers of the main form for data exchange, localization, point scoring, settings and
 * help, plus two helpers that open the position selection and the gap editing dialogs. Most
 * handlers open a modal dialog inside a using block and attach its events to main-form update
 * methods, so changes made in the dialog flow back into the grid, the price mirror or the menus
 * while it is open. Several handlers check Dc.CurrentModule and hand the work to _abreControl in
 * the Abrechnung module, using the generic forms only in other modules. The handlers share Dc
 * (project, configurations, current module), dataGridViewMain and the flags _updatingPunkteDisplay
 * and _suspendVorbemerkungskennzeichen, which let other code silence a handler while it sets a
 * menu state itself.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AVAAbrechnung;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.General;
using AVALibrary.Localization.CurUi;
using AVALibrary.Localization.LangUi;
using AVALibrary.Misc;
using AVALibrary.TextBrowser;
using AVAUI.ImportExport;
using AVAUI.Misc;
using AVAUI.Properties;
using AVAUI.Spiegel;

namespace AVAUI.General
{
    public partial class FormMain
    {
        #region MENUS

        #region DATEN

        #region Datenaustausch

        /// <summary>
        /// Each LV export handler follows one pattern: in the Abrechnung module the export is
        /// passed to _abreControl as AbreLvExport with the chosen format, and in any other module
        /// the generic export form is opened with that same format.
        /// </summary>
        private void menuDatenaustauschLvDatenExportA2063_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.AbreLvExport, DataExchangeFileFormat.A2063);
                // The early return keeps the generic export dialog from also opening after the
                // Abrechnung export has run.
                return;
            }

            CallFormFileExport(DataExchangeFileFormat.A2063);
        }

        private void menuDatenaustauschLvDatenExportB2063_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.AbreLvExport, DataExchangeFileFormat.B2063);
                return;
            }

            CallFormFileExport(DataExchangeFileFormat.B2063);
        }

        private void menuDatenaustauschLvDatenExportExcel_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.AbreLvExport, DataExchangeFileFormat.Excel);
                return;
            }

            CallFormFileExport(DataExchangeFileFormat.Excel);
        }

        private void menuDatenaustauschLvDatenExportGaebXml32_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.AbreLvExport, DataExchangeFileFormat.GaebXml);
                return;
            }

            CallFormFileExport(DataExchangeFileFormat.GaebXml);
        }

        private void menuDatenaustauschLvDatenExportGaeb2000_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.AbreLvExport, DataExchangeFileFormat.Gaeb2000);
                return;
            }

            CallFormFileExport(DataExchangeFileFormat.Gaeb2000);
        }

        private void menuDatenaustauschLvDatenExportGaeb90_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.AbreLvExport, DataExchangeFileFormat.Gaeb90);
                return;
            }

            CallFormFileExport(DataExchangeFileFormat.Gaeb90);
        }

        /// <summary>
        /// The import handlers have no module branch, so every module takes the same path; each
        /// passes its format and an empty string to CallFormFileImport.
        /// </summary>
        private void menuDatenaustauschLvDatenImportA2063_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.A2063, "");

        private void menuDatenaustauschLvDatenImportB2063_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.B2063, "");

        private void menuDatenaustauschLvDatenImportSydanixExcel_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.SydanixExcel, "");

        private void menuDatenaustauschLvDatenImportExcelAllgemein_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.Excel, "");

        private void menuDatenaustauschLvDatenImportGaebXml32_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.GaebXml, "");

        private void menuDatenaustauschLvDatenImportGaeb2000_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.Gaeb2000, "");

        private void menuDatenaustauschLvDatenImportGaeb90_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.Gaeb90, "");

        /// <summary>
        /// The project file import reuses the same import path, using the SydanixInternal format.
        /// </summary>
        private void menuDatenaustauschLvDatenImportAvaProjektDatei_Click(object sender, EventArgs e) =>
            CallFormFileImport(DataExchangeFileFormat.SydanixInternal, "");

        private void menuDatenaustauschLbDatenImport_Click(object sender, EventArgs e)
        {
            // Write access to the configured text folder is tested before the LB import dialog
            // opens; on failure the errors collected in _aePositionstextLoad are reported and the
            // dialog is not shown.
            if (!FileHandler.TestFolderWriteAccess(Dc.ConfigSys.PathTexts, _aePositionstextLoad))
            {
                AvaError.ShowReportWhenError(Dc, "Funktion nicht verfügbar", _aePositionstextLoad, true);
                return;
            }

            using (var form = new FormLbImport(Dc, Dc.Project, null))
            {
                // These subscriptions let the import dialog update and refresh the main form while
                // it is still open; the using block disposes the dialog once ShowDialog returns.
                form.UpdateFormMain += UpdateAfterLbImport;
                form.RefreshFormMain += RefreshDataGrid;
                form.ShowDialog();
            }
        }

        private void menuDatenaustauschLbDatenExportA2063_Click(object sender, EventArgs e) =>
            CallFormFileExportLb();

        private void menuDatenaustauschPreiseExcelTabelleEinlesen_Click(object sender, EventArgs e) =>
            CallPreistabellenImport();

        private void menuDatenaustauschParameterGliederungenImportOnBgs_Click(object sender, EventArgs e) =>
            CallParameterlistenImport();

        private void menuDatenaustauschRechnungDatentraegerExportieren_Click(object sender, EventArgs e)
        {
            // The current invoice in _abreControl is reset before the invoice export form is run.
            _abreControl.ResetCurrentRechnung();
            _abreControl.RunFormOnReExport();
        }

        private void menuDatenaustauschRechnungDatentraegerEinlesen_Click(object sender, EventArgs e) =>
            _abreControl.RunFormOnReImport();

        #endregion

        #region Lokalisierung

        private void menuLokalisierungPositionenTranslate_Click(object sender, EventArgs e)
        {
            // A new AvaError collects problems raised while the translation form runs; once
            // CallFormTranslation returns, it is handed to ShowReportWhenError under the
            // localization error title.
            var ae = new AvaError("Positionstext übersetzen");
            CallFormTranslation(ae);
            AvaError.ShowReportWhenError(Dc, "Fehler bei der Lokalisierung", ae, false);
        }

        private void menuLokalisierungHgOgTranslate_Click(object sender, EventArgs e)
        {
            // The HG/OG translation dialog works on the project's positions and translations for
            // the language index currently selected in LocalizationManager.
            using (var form = new FormTranslationHgOg(Dc, Dc.Project.Positions, LocalizationManager.SelectedTranslationLanguage.Index, Dc.Project.Translations))
            {
                form.ShowDialog();
            }
        }

        private void menuLokalisierungDrucktexteTranslate_Click(object sender, EventArgs e)
        {
            using (var form = new FormTranslationPrintTexts(Dc))
            {
                form.ShowDialog();
            }
        }

        private void menuLokalisierungSprachenVerwalten_Click(object sender, EventArgs e)
        {
            using (var form = new FormLanguageEdit(Dc, LocalizationManager.SelectedTranslationLanguage, true))
            {
                form.ShowDialog();
            }
        }

        private void menuLokalisierungWaehrungenVerwalten_Click(object sender, EventArgs e)
        {
            using (var form = new FormCurrencyEdit(Dc, null))
            {
                form.ShowDialog();
            }
        }

        #endregion

        #endregion

        #region PUNKTEBEWERTUNG

        private void menuPunktebewertungPunktebewertungAnzeigen_CheckedChanged(object sender, EventArgs e)
        {
            // While _updatingPunkteDisplay is set, the check state is being changed by code, so
            // the handler neither writes the flag into the mirror nor rebuilds it.
            if (_updatingPunkteDisplay) return;  // Punkte sind bei Programmstart verschwunden, bis einer das angeklickt hat

            var proj = Dc.Project;
            // The price mirror is created on demand when the project has none yet, so the display
            // flag always has an object to be stored in; UpdateSpiegel then redraws the mirror
            // with the new setting.
            proj.Spiegel ??= new PreisSpiegel(Dc.Project);
            Dc.Project.Spiegel.DisplayPunktebewertung = menuPunktebewertungPunktebewertungAnzeigen.Checked;
            UpdateSpiegel(sender, e);
        }

        private void menuPunktebewertungDeckblatt_Click(object sender, EventArgs e) =>
            CallDevXWords(RichTextDocumentType.Deckblatt, RichTextDocumentTarget.Punktebewertung);

        private void menuPunktebewertungSchlusstext_Click(object sender, EventArgs e) =>
            CallDevXWords(RichTextDocumentType.Schlusstext, RichTextDocumentTarget.Punktebewertung);

        private void menuPunktebewertungKriterienFestlegen_Click(object sender, EventArgs e)
        {
            var proj = Dc.Project;
            // The mirror is created on demand here too before the criteria manager opens; its
            // UpdateSpiegel event refreshes the mirror while criteria are being edited.
            proj.Spiegel ??= new PreisSpiegel(Dc.Project);
            using var form = new FormKriterienManager(Dc, false);
            form.UpdateSpiegel += UpdateSpiegel;
            form.ShowDialog();
        }

        private void menuPunktebewertungPunktebewertung_Click(object sender, EventArgs e)
        {
            // Point entry needs at least one active bidder: a missing mirror, an empty
            // BieterDictionary (All is true for an empty set) or only inactive bidders all lead to
            // the warning and an early return.
            if (Dc.Project.Spiegel == null || Dc.Project.Spiegel.BieterDictionary.All(bs => !bs.Value.IsActive))
            {
                FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormMain)).GetString("SpiegelNoBieterForPoints"));
                return;
            }

            // Point entry also needs criteria, but only one of the two lists has to be filled; the
            // warning appears only when both the award and the suitability criteria are empty.
            if (Dc.Project.Vergabe.Zuschlagskriterien.Count == 0 && Dc.Project.Vergabe.Eignungskriterien.Count == 0)
            {
                FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormMain)).GetString("SpiegelNoCriteriaForPoints"));
                return;
            }

            using var form = new FormKriterienPunkteEingabe(Dc, Dc.Project.Spiegel, Dc.Project.Vergabe);
            form.UpdateSelectedVariante += UpdateVariante!;
            form.UpdateSpiegel += UpdateSpiegel;
            form.ShowDialog();
        }

        #endregion

        #region EINSTELLUNGEN

        /// <summary>
        /// Merging OGs passes the negation of the current check mark to OgZusammenfassen, so the
        /// menu state before the click is treated as the old setting. With more than one HG the
        /// user chooses: Yes applies the change to every HG, No only to the selected HG, Cancel
        /// ends the handler without changes.
        /// </summary>
        private void menuEinstellungenOgsZusammenfassen_Click(object sender, EventArgs e)
        {
            bool hgUpdated = false;
            bool allOgsChanged = false;
            var ae = new AvaError(string.Format(Resources.XxStructureUnited, VersionSpecific.OgPlural));

            if (Dc.Project.Hauptgruppen.Count > 1)
            {
                // Alle OGs aller HGs zusammenfassen?
                var result = AvaMessageBox.Show(string.Format(Resources.FormMain_OgZusammenfassen_QApplyInAllHgs, VersionSpecific.HgPlural), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

                if (result == DialogResult.Cancel)
                    return;

                if (result == DialogResult.Yes)
                {
                    allOgsChanged = true;

                    foreach (Hauptgruppe hg in Dc.Project.Hauptgruppen)
                    {
                        bool ogUpdated = Dc.Project.OgZusammenfassen(Dc, hg, !menuEinstellungenOgsZusammenfassen.Checked, ae);
                        // The OR-assignment keeps hgUpdated true once any HG reported a change; if
                        // the first HG changes and the second does not, the flag still stays true.
                        hgUpdated |= ogUpdated;
                    }
                }
            }

            // Reached with a single HG or when the user answered No, so only the selected HG is
            // merged.
            if (!allOgsChanged)
            {
                hgUpdated = Dc.Project.OgZusammenfassen(Dc, Dc.Project.SelectedHg, !menuEinstellungenOgsZusammenfassen.Checked, ae);
            }

            // Grid, cost estimate and selection are updated only when at least one
            // OgZusammenfassen call reported a change.
            if (hgUpdated)
            {
                OnUnitedOgChanged(sender, EventArgs.Empty);
            }

            // When ShowReportWhenError returns false the handler returns here, and the check mark
            // is not reread from the project.
            if (!ae.ShowReportWhenError(Dc, string.Format(Resources.FormMain_OgZusammenfassen_OperationFailed, VersionSpecific.OgPlural), false))
                return;

            // The check mark is read back from the project for the selected HG instead of being
            // toggled, so it shows the stored state of that HG.
            menuEinstellungenOgsZusammenfassen.Checked = Dc.Project.GetUnitedOg(Dc.Project.SelectedHg);
        }

        /// <summary>
        /// Runs after OGs were merged or split: it resyncs the menu check mark, recomputes the cost
        /// estimate and reselects the current OG, then works out a new grid selection, since
        /// merging can hide the rows of a following OG.
        /// </summary>
        private void OnUnitedOgChanged(object sender, EventArgs e)
        {
            menuEinstellungenOgsZusammenfassen.Checked = Dc.Project.GetUnitedOg(Dc.Project.SelectedHg);
            UpdateKostenschaetzung(sender, e);
            UpdateSelectedOg(this, new EventArgsTyped<Obergruppe>(Dc.Project.SelectedOg));

            // Wenn OG kombiniert wird, werden die Positionen einer vorher ggf. eigenständigen OG, die indexmäßig nachfolgt, unterdrückt. Die Selektion muss in solch einem Fall angepasst werden

            var dic = Dc.Project.Positions.GetUnitedOgPosDictionary();
            string selectedIndex = dataGridViewMain.SelectedIndex;
            string newIndex = "";

            // The dictionary maps a merged OG index to its positions; if the selected index is a
            // key, the PosIndex of the first position becomes the new selection, or an empty
            // string when that collection is empty.
            if (dic.TryGetValue(selectedIndex, out var posCol))
            {
                newIndex = posCol.FirstOrDefault()?.PosIndex ?? "";  // wenn selektierte OG im kombinierten OG-Index drin ist, wird der OG-Index des ersten im kombi-OG zu selektierenden Position gesetzt
            }
            else if (Dc.Project.Positions.Contains(selectedIndex))
            {
                // Otherwise an existing position is mapped to its UnitedPosIndex; when the index
                // is neither a key nor a position, newIndex stays empty.
                newIndex = Dc.Project.Positions[selectedIndex].UnitedPosIndex;   // wenn selektierte OG NICHT im kombinierten OG-Index drin ist
            }

            // The grid is refreshed first and the computed index is set afterwards, then the
            // position form is updated for the new selection.
            RefreshDataGrid(sender, e);
            dataGridViewMain.SelectedIndex = newIndex;
            UpdateFormPos();
        }

        private void menuEinstellungenShowVorbemerkungen_Click(object sender, EventArgs e)
        {
            // Show texts
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                // Abrechnung and the other modules keep separate settings for showing preliminary
                // remarks, and each case rebuilds its own grid after the value is stored.
                Dc.Config.ShowVorbemerkungenAbre = menuEinstellungenShowVorbemerkungen.Checked;
                _abreControl.PerformAbreAction(AbreCommands.AbreRebuildGridAndRow);
            }
            else
            {
                Dc.Config.ShowVorbemerkungen = menuEinstellungenShowVorbemerkungen.Checked;
                RefreshDataGrid(this, EventArgs.Empty);
            }
        }

        private void menuEinstellungenVorbemerkungskennzeichen_Click(object sender, EventArgs e)
        {
            // When _suspendVorbemerkungskennzeichen is set the handler returns at once; otherwise
            // it flips the check mark in code and stores the new state in the configuration.
            if (_suspendVorbemerkungskennzeichen) return;

            menuEinstellungenVorbemerkungskennzeichen.Checked = !menuEinstellungenVorbemerkungskennzeichen.Checked;
            Dc.Config.ShowVorbemerkungskennzeichen = menuEinstellungenVorbemerkungskennzeichen.Checked;

            if (menuEinstellungenVorbemerkungskennzeichen.Checked)
            {
                // When switched on, the grid gets the index list that LogicItemLoad builds from
                // the project positions; when switched off, the grid's current list is cleared in
                // place before the refresh.
                dataGridViewMain.VorbemerkungenList = LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(Dc.Project.Positions);
            }
            else
            {
                dataGridViewMain.VorbemerkungenList.Clear();
            }

            RefreshDataGrid(sender, e);
        }

        private void menuEinstellungenNavigationsbereichAnzeigen_Click(object sender, EventArgs e)
        {
            menuEinstellungenNavigationsbereichAnzeigen.Checked = !menuEinstellungenNavigationsbereichAnzeigen.Checked;
            // The navigation panel is collapsed exactly when the menu item ends up unchecked.
            splitContainerMain.Panel1Collapsed = !menuEinstellungenNavigationsbereichAnzeigen.Checked;
        }

        private void menuEinstellungenShowEstimatedSollmenge_CheckStateChanged(object sender, EventArgs e)
        {
            // The setting is stored and the Abrechnung grid is rebuilt through _abreControl
            // whenever the check state changes.
            Dc.Config.ShowEstimatedSollMenge = menuEinstellungenShowEstimatedSollmenge.Checked;
            _abreControl.PerformAbreAction(AbreCommands.AbreRebuildGridAndRow);
        }

        private void menuEinstellungenErweiterteEinstellungen_Click(object sender, EventArgs e)
        {
            // The options dialog raises events while open, and each one is routed to a main-form
            // updater: leaving the application, price indexes, price table, LP selection, the main
            // grid, the autosave interval, price shares, rounding and mirror visibility. After it
            // closes, the ZZ/Var column menus and the two enterprise menu items are reapplied from
            // the possibly changed configuration.
            using (var frm = new FormAdvancedOptions(Dc, Dc.CurrentModule))
            {
                frm.LeaveApplication += LeaveApplication;
                frm.UpdatePreisIndex += UpdatePreisIndexes;
                frm.UpdatePreistabelle += UpdatePreistabelle!;
                frm.UpdateDataGridLpAuswahl += UpdateLpAuswahlReInit;
                frm.UpdateDataGridMain += OptionFormOnUpdateDataGridMain;
                frm.AutoSaveSpanChanged += OptionFormOnAutoSaveSpanChanged;
                frm.PreisanteileChanged += RefreshDataGrid;
                frm.RoundingChanged += SetRoundingControl;
                frm.DataGridSpiegelVisibilityChanged += OptionFormOnDataGridSpiegelVisibilityChanged;
                frm.ShowDialog();

                // Nach rechts gerückte ZZ/Var-Spalten ggf. (bedingt) einblenden
                ApplyVarZzMenuVisibility();

                // Enterprise-Visibilities ggf. umstellen
                menuEinstellungenEnterprise.Visible = Dc.ConfigPrg.ShowEnterpriseConfig;
                menuEinstellungenServerConfigCreate.Visible = Dc.ConfigPrg.ShowEnterpriseConfig;
            }
        }

        private void menuEinstellungenRechnungsOptionen_Click(object sender, EventArgs e) =>
            _abreControl.PerformAbreAction(AbreCommands.AbreRefreshLiefRechData);

        private void menuEinstellungenEnterprise_Click(object sender, EventArgs e)
        {
            using var frm = new FormEnterprise(Dc);
            frm.ShowDialog();
        }

        private void menuEinstellungenServerConfigCreate_Click(object sender, EventArgs e)
        {
            using var frm = new FormServerConfig(Dc);
            frm.ShowDialog();
        }

        #endregion

        #region INFO

        private void menuInfoInhalt_Click(object sender, EventArgs e)
        {
            // UseLocalHelp decides whether the help file is taken from the local help folder or
            // from the program folder; the update handler below builds the same path.
            string chmPath = Path.Combine(Dc.ConfigSys.UseLocalHelp ? Globals.PathHelpLocal : Globals.PathProgramAvaLink, @"SydanixAVA.chm");
            Help.ShowHelp(this, chmPath);
        }

        private void menuInfoInfo_Click(object sender, EventArgs e)
        {
            using var frm = new FormAbout(Dc);
            frm.LeaveApplication += LeaveApplication;
            frm.ModuleSwitch += UpdateCurrentModule;
            frm.ShowDialog();
        }

        private void menuInfoFernwartungStarten_Click(object sender, EventArgs e)
        {
            var support = new SydanixSupportHandler();
            // The AvaError is titled with the support handler's Title and collects errors from
            // starting the remote support tool; its report uses the handler's start-failure
            // message.
            var ae = new AvaError(support.Title);
            SydanixSupportHandler.RunTeamViewer(ae);
            ae.ShowReportWhenError(Dc, support.ErrorMsgFailedToStart, true);
        }

        private void menuInfoNachUpdatesSuchen_Click(object sender, EventArgs e)
        {
            // Without an initialised AutoUpdate object the update search cannot run, so an error
            // message is shown and the handler returns.
            if (Dc.AutoUpdate == null)
            {
                FormUtils.ShowMessageBoxError(Resources.FormMain_AutoUpdateNotInitialised);
                return;
            }

            string chmPath = Path.Combine(Dc.ConfigSys.UseLocalHelp ? Globals.PathHelpLocal : Globals.PathProgramAvaLink, @"SydanixAVA.chm");

            using var frm = new AutoUpdate.FormSearchUpdate(Dc.AutoUpdate, chmPath);
            // ExitApp is attached before ShowDialog so that an exit requested during the update
            // search reaches AutoUpdateOnExitApp.
            Dc.AutoUpdate.ExitApp += AutoUpdateOnExitApp;
            var result = frm.ShowDialog();

            // The beta option can be changed inside the update dialog; when it no longer matches
            // the program configuration, the new value is copied over and the program
            // configuration is written, with any save errors reported.
            if (Dc.AutoUpdate.AllowBetaVersions != Dc.ConfigPrg.EnableBetaUpdate)
            {
                Dc.ConfigPrg.EnableBetaUpdate = Dc.AutoUpdate.AllowBetaVersions;
                var ae = new AvaError(Resources.FormMain_SaveEnvironmentVariables);
                var saver = new FileSaver(Dc, ae);
                saver.WritePrgConfig();
                AvaError.ShowReportWhenError(Dc, Resources.FormMain_ErrorSavingEnvironmentVariables, ae, true);
            }

            // A restart is offered only when the update dialog returned Yes, and it happens only
            // if the user also confirms the warning.
            if (result == DialogResult.Yes && AvaMessageBox.Show(Resources.FormMain_QRestartApplicaiton, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                LeaveApplication(frm, new LeaveApplicationEventArgs(ProgramCloseMode.WithoutExitScrewUp, true));
            }
        }

        private void menuHilfeExtrasInstallieren_Click(object sender, EventArgs e)
        {
            using var frm = new FormExtrasInstall(Dc);
            frm.ShowDialog();
        }
        #endregion

        #region XXXCALLERS

        /// <summary>
        /// One non-modal position selection form is kept: it is created, wired to the main form's
        /// update methods and shown with this form as owner only when it is missing or disposed, so
        /// later calls reuse the open instance. Each call then brings it to the front and passes
        /// the given position and the edit flag on.
        /// </summary>
        public void CallFormPosSelection(PositionstextAuswahlEventArgs e, bool posEdit = true)
        {
            if (_formPosSelection == null || _formPosSelection.IsDisposed)
            {
                _formPosSelection = new FormPositionSelection(Dc, Dc.Project, Dc.Project.SelectedLb, this, FormPositionSelection.PosSelectionMode.Normal);
                _formPosSelection.SelectedLbUpdate += lbSelector.UpdateLb;
                _formPosSelection.FormMainUpdate += FormPosSelectionOnFormMainUpdate;
                _formPosSelection.UpdatePositionstextFormMain += UpdatePositionstext;
                _formPosSelection.MainFormTitleChanged += UpdateFormTitle;
                _formPosSelection.Show(this);
            }

            _formPosSelection.BringToFront();
            _formPosSelection.CallPosNewEditFromOutside(e, posEdit);  // gewählte Position an FormPosSelection übergeben
        }

        public void CallFormLueckenPos(Position pos)
        {
            // Only LeistungsPosition objects carry gaps; any other position type ends the method
            // without opening anything.
            if (pos is not LeistungsPosition lvPosition) return;

            var access = LogicLuecken.GetCurrentLueckenAccess(Dc);
            // When none of the position's gaps is available for the current access, the dialog
            // still opens if access is not None and the loaded position text has a short-text gap
            // for the position's content; a null text also ends the method.
            if (lvPosition.Positionsluecken.Any(pl => pl.IsLueckeAvailable(access)) == false)
            {
                if (access == Positionsluecke.Access.None) return;
                var positionstext = Dc.Ptm.GetPositionstext(Dc.Project, lvPosition, _aePositionstextLoad, false);
                if (positionstext == null || !positionstext.GetContentObject(lvPosition.ContentId).KurztextlueckeExists) return;
            }

            // Positionslücke bearbeiten
            if (Dc.Project.Spiegel != null && Dc.CurrentModule == ProgramModule.Analyse) // im Anbieter-Modul entsprechende Lücke bearbeiten; natürlich nur wenn auch tatsächlich ein Anbieter vorhanden ist
            {
                // In the Analyse module with a price mirror, a bidder has to be chosen first, and
                // if SelectBieter returns false nothing opens; the dialog then edits the current
                // bidder's gap dictionary.
                if (!SelectBieter(false, true, true))
                {
                    return;
                }

                using var frm = new FormPositionsluecken(Dc, Dc.Project, new PositionCollection { lvPosition }, Dc.Project.Spiegel.CurrentBieter?.LueckenDictionary, Dc.Project.Spiegel.CurrentBieter, LogicLuecken.GetCurrentLueckenAccess(Dc), null);
                frm.ShowDialog();
            }
            else
            {
                // In all other cases the dialog edits the project's own gaps, with access computed
                // for this single position.
                using var frm = new FormPositionsluecken(Dc, Dc.Project, new PositionCollection { lvPosition }, LogicLuecken.GetCurrentLueckenAccess(Dc, new PositionCollection { lvPosition }));
                frm.ShowDialog();
            }
        }

        #endregion XXXCALLERS
        #endregion MENUS
    }
}

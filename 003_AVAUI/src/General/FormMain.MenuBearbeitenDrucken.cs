/*
 * Handles the Edit and Print menu clicks of the main window, mostly by opening a modal dialog over
 * the shared context Dc, or, when the current module is Abrechnung, by passing an AbreCommands
 * value to _abreControl. Several handlers first run SelectBieter and stop when it returns false.
 * The Leistungsverzeichnis and Kostenschaetzung print dialogs are guarded by a flag that is set
 * before the dialog opens and cleared in finally, so a repeated request while one is open is
 * ignored. The test entries build one report for the grid's current position, collect errors in
 * _aePrint and, in several of them, preview the report only when AvaError.ShowReportWhenError
 * returns true.
 */
using AVAAbrechnung;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Properties;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.General;
using AVALibrary.Main;
using AVALibrary.GroupUi;
using AVALibrary.ParamUi;
using AVALibrary.PreisUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.RichTextEdit;
using AVALibrary.TextBrowser;
using AVAUI.Groups;
using AVAUI.Print;
using AVAUI.Spiegel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraVerticalGrid;
using System;
using System.Windows.Forms;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAUI.General
{
    public partial class FormMain : AvaForm, FormPositionSelection.IPosInsertCallback, ISearchControlPosition
    {
    #region Menu Bearbeiten

        private void menuBearbeitenParameter_Click(object sender, EventArgs e)
        {
            // The using declaration disposes the parameter dialog when the handler returns, after
            // the modal ShowDialog has closed.
            using var fp = new FormParameter(Dc, FormParameter.Mode.Edit);
            fp.ShowDialog();
        }

        private void menuBearbeitenVariable_Click(object sender, EventArgs e)
        {
            // Both updates run before the variables dialog is constructed, so the dialog is opened
            // only after the calculated LV and the calculated variables have been refreshed.
            UpdateCalculatedLv();
            SetCalculatedVariables();
            using var fv = new FormVariables(Dc, readOnly: false);
            fv.ShowDialog();
        }

        private void menuBearbeitenPreise_Click(object sender, EventArgs e)
        {
            // When SelectBieter returns false, the handler returns without opening the price
            // editor.
            if (!SelectBieter(true, false, true))
            {
                return;
            }

            CallFormBieterEdit(false);
        }

        private void menuBearbeitenLuecken_Click(object sender, EventArgs e)
        {
            CallFormLueckenAll();
        }

        private void menuBearbeitenNachlaesse_Click(object sender, EventArgs e)
        {
            // In the Abrechnung module the request goes to _abreControl and no FormNachlass is
            // created; otherwise FormNachlass edits the project's LocalBieter.
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.NachlassAufschlagBearbeiten);
                return;
            }

            using var fn = new FormNachlass(Dc, Dc.Project, Dc.Project.LocalBieter);
            // The subscription lets the dialog call UpdateAnbotlegung on the main form while it is
            // still open.
            fn.UpdateFormMain += UpdateAnbotlegung;
            fn.ShowDialog();
        }

        private void menuBearbeitenPreisumrechnung_Click(object sender, EventArgs e)
        {
            using var fpu = new FormPreisumrechnung(Dc, Dc.Project.LocalBieter, Dc.Project.CurrentVariantengruppe);
            // Both handlers are attached to UpdatePrices, and a multicast delegate invokes them in
            // subscription order: UpdateAnbotlegung first, then RefreshDataGrid.
            fpu.UpdatePrices += UpdateAnbotlegung;
            fpu.UpdatePrices += RefreshDataGrid;
            fpu.ShowDialog();
        }

        private void menuBearbeitenKontrollsummen_Click(object sender, EventArgs e)
        {
            using var fk = new FormKontrollsummen(Dc, Dc.Project.LocalBieter);
            fk.ShowDialog();
        }

        private void menuBearbeitenVarianten_Click(object sender, EventArgs e)
        {
            // Only the Angebotspruefung module opens the variant definition; in every other module
            // the click does nothing.
            if (Dc.CurrentModule == ProgramModule.Angebotspruefung)
            {
                CallFormVariantenDefinition(VarType.Spiegel);
            }
        }

        private void menuBearbeitenSchaetzpreise_Click(object sender, EventArgs e)
        {
            // Schaetzpreise and KalkuliertePreise (menuBearbeitenPreistabellenVerwaltung_Click)
            // share the same management call and differ only in the table type passed.
            CallFormPreistabellenVerwaltung(Preistabelle.Type.Schaetzpreise);
        }

        private void menuBearbeitenPreisExport_Click(object sender, EventArgs e)
        {
            CallFormPreistabellenExport();
        }

        private void menuBearbeitenReplaceLocalPreiseWithPreistabelle_Click(object sender, EventArgs e)
        {
            CallFormPreistabellenReplace();
        }

        private void menuBearbeitenPreisImport_Click(object sender, EventArgs e)
        {
            CallFormPreistabellenImport();
        }

        private void menuBearbeitenPreistabellenVerwaltung_Click(object sender, EventArgs e)
        {
            CallFormPreistabellenVerwaltung(Preistabelle.Type.KalkuliertePreise);
        }

        private void menuBearbeitenZuordnungszeichen_Click(object sender, EventArgs e)
        {
            // The same VarZzUiVisibility guard is used by the Variantengruppen entry and by the
            // Variantenvergleich protocol; when it reports hidden for the current module, nothing
            // opens.
            if (VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule))
            {
                return;
            }

            using var fz = new FormZuordnungszeichen(Dc, "");
            // RefreshDataGrid is subscribed before ShowDialog, so item updates raised by the
            // dialog refresh the main grid while it is open.
            fz.UpdateItem += RefreshDataGrid;
            fz.ShowDialog();

            // The property pattern requires _formPos to be non-null and neither disposed nor
            // disposing; only then is the position form refreshed with SetForm after the modal
            // dialog closes, and a closed or missing position form is skipped.
            if (_formPos is { IsDisposed: false, Disposing: false })
            {
                _formPos.SetForm();
            }
        }

        private void menuBearbeitenVariantengruppen_Click(object sender, EventArgs e)
        {
            if (VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule))
            {
                return;
            }

            CallFormVariantengruppenZusammenstellung();
        }

        private void menuBearbeitenKostengruppen_Click(object sender, EventArgs e)
        {
            CallFormKostengruppen();
        }

        private void menuBearbeitenLeistungsteile_Click(object sender, EventArgs e)
        {
            // Abrechnung routes to _abreControl; other modules open the Leistungsteil form through
            // ltSelector.
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.Leistungsteile);
                return;
            }

            ltSelector.ShowFormLeistungsteil();
        }

        private void menuBearbeitenAKZ_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.Akz);
                return;
            }

            // The AKZ dialog receives the project's AkzCol together with all Mb entries returned
            // by GetAllMb.
            using var fa = new FormAkz(Dc, Dc.Project.AkzCol, Dc.Project.GetAllMb(), null, "");
            fa.ShowDialog();
        }

        private void menuBearbeitenNachlassAufschlagAbre_Click(object sender, EventArgs e)
        {
            // Unlike menuBearbeitenNachlaesse_Click, this entry and the three after it forward to
            // _abreControl without checking the current module.
            _abreControl.PerformAbreAction(AbreCommands.NachlassAufschlagBearbeiten);
        }

        private void menuBearbeitenAbrechnungsmengen_Click(object sender, EventArgs e)
        {
            _abreControl.PerformAbreAction(AbreCommands.Abrechnungsmengen);
        }

        private void menuBearbeitenUmrechnungsprozente_Click(object sender, EventArgs e)
        {
            _abreControl.PerformAbreAction(AbreCommands.Umrechnungsprozente);
        }

        private void menuBearbeitenAuftraege_Click(object sender, System.EventArgs e)
        {
            _abreControl.PerformAbreAction(AbreCommands.Auftraegesedit);
        }
        #endregion

        #region Menu Drucken

        /// <summary>
        /// Shared by the LV print (menuDruckenLeistungsverzeichnis_Click) and the Auftrags-LV print
        /// (menuDruckenAuftragsLv_Click), so both are covered by the same _openingPrintLv guard.
        /// </summary>
        private void ShowPrintLeistungsverzeichnis(PrintOutputType printOp, BieterClass? bieter)
        {
            // While the modal dialog is open the flag stays true, so a second request that reaches
            // this method during ShowDialog returns at once instead of opening another dialog.
            if (_openingPrintLv)
            {
                return;
            }

            _openingPrintLv = true;
            try
            {
                using var fpl = new FormPrintLeistungsverzeichnis(Dc, printOp, bieter);
                fpl.ShowDialog(this);
            }
            finally
            {
                // Clearing the flag in finally also covers a constructor or dialog exception; if
                // it stayed true, this method would return early on every later call.
                _openingPrintLv = false;
            }
        }

        private void menuDruckenLeistungsverzeichnis_Click(object sender, EventArgs e)
        {
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.PrintLv);
                return;
            }

            // Every branch that reaches ShowPrintLeistungsverzeichnis keeps LvAngebot; the
            // branches differ only in which bidder is printed.
            var printOp = PrintOutputType.LvAngebot;
            BieterClass? bieter;

            // Kalkulation prints without a bidder (null), Schaetzung builds a bidder from the
            // selected estimate table, and every other module takes the bidder from
            // GetBieterForPrint.
            if (Dc.CurrentModule == ProgramModule.Kalkulation)
            {
                bieter = null;
                printOp = PrintOutputType.LvAngebot;
            }
            else if (Dc.CurrentModule == ProgramModule.Schaetzung)
            {
                // Without a selected estimate table there are no prices to build from, so the user
                // is warned and nothing is printed.
                if (Dc.Prt.SelectedPreistabelleEst == null)
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.NoPricetableSelected);
                    return;
                }

                // The new bidder starts with only the configured currency;
                // SetBieterFromPreistabelle then fills it from the project positions, the table's
                // PreisDictionary, the project estimate prices and the configured price indexes.
                bieter = new BieterClass { Currency = Dc.Config.Currency };

                LogicProject.SetBieterFromPreistabelle(bieter, Dc.Project.Positions, Dc.Prt.SelectedPreistabelleEst.PreisDictionary,
                    Dc.Project.ProjektSchaetzpreise, Dc.Config.PreisIndexes);
            }
            else
            {
                bieter = GetBieterForPrint();
                if (bieter == null)
                {
                    // The warning text depends on the cause: with Dc.Project.Spiegel null the
                    // price comparison is reported as empty, otherwise no bidder was selected.
                    FormUtils.ShowMessageBoxWarning(Dc.Project.Spiegel == null ? Properties.Resources.FormMain_PreisspiegelEmpty : Properties.Resources.NoBieterSelected);
                    return;
                }
            }

            ShowPrintLeistungsverzeichnis(printOp, bieter);
        }

        private void menuDruckenStammdaten_Click(object sender, EventArgs e)
        {
            using var fps = new FormPrintLbStammdaten(Dc, Dc.Config.DpStammdaten);
            fps.ShowDialog();
        }

        private void menuDruckenPreisspiegel_Click(object sender, EventArgs e)
        {
            // Uses the same SelectBieter arguments as the Bieterlueckenvergleich print; a false
            // result cancels the print.
            if (!SelectBieter(false, true, true))
            {
                return;
            }

            using var fps = new FormPrintSpiegel(Dc, Dc.Config.DpPosSpiegel);
            fps.ShowDialog();
        }

        private void menuDruckenKostenschaetzung_Click(object sender, EventArgs e)
        {
            // Same re-entrancy guard as ShowPrintLeistungsverzeichnis, with its own flag, so this
            // dialog and the LV print dialog do not block each other.
            if (_openingPrintKostenschaetzung)
            {
                return;
            }

            _openingPrintKostenschaetzung = true;
            try
            {
                using var fk = new FormPrintKostenschaetzung(Dc, Dc.Config.DpKostenschaetzung);
                // The handlers are attached before ShowDialog, so price-table and price-index
                // changes made in the dialog reach the main form while it is still open.
                fk.UpdatePreistabelle += UpdatePreistabelle;
                fk.UpdatePreisindexes += UpdatePreisIndexes;
                fk.ShowDialog(this);
            }
            finally
            {
                _openingPrintKostenschaetzung = false;
            }
        }

        private void menuDruckenKalkuliertePreise_Click(object sender, EventArgs e)
        {
            // The value of preisIndexEingabe is read once, when the dialog is created; later
            // changes to that input do not reach this dialog.
            var fk = new FormPrintPreistabelle(Dc, Dc.Config.DpPreistabelle, Preistabelle.Type.KalkuliertePreise, preisIndexEingabe.Value);
            fk.ShowDialog();
        }

        private void menuDruckenSchaetzpreise_Click(object sender, EventArgs e)
        {
            var fk = new FormPrintPreistabelle(Dc, Dc.Config.DpPreistabelle, Preistabelle.Type.Schaetzpreise, preisIndexEingabe.Value);
            fk.ShowDialog();
        }

        /// <summary>
        /// Because the handler is async void, an exception escaping it would not return to a
        /// caller, so the try/catch turns any failure into an error message box.
        /// </summary>
        private async void menuDruckenStichwortliste_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is built in RunLengthyOperationAsync with errors collected in _aePrint,
                // and the handler resumes after it completes.
                await RunLengthyOperationAsync(PrintStichwortliste, _aePrint);
                // The preview opens only when ShowReportWhenError returns true for the errors
                // gathered in _aePrint.
                if (_aePrint.ShowReportWhenError(Dc, Properties.Resources.FormMain_PrintErrorHeadlineList, true))
                {
                    _reportHandler.LaunchReportPreview("Stichwortliste");
                }
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// One handler serves all protocol menu entries; sender is compared with each menu item to
        /// choose the protocol type.
        /// </summary>
        private void menuDruckenProtokoll_Click(object sender, System.EventArgs e)
        {
            // The Variantenvergleich entry is subject to the VarZzUiVisibility guard; the other
            // entries are not.
            if (sender == menuDruckenProtokolleVariantenvergleich && VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule))
            {
                return;
            }

            // None marks an unrecognised sender; it is kept only if no comparison below matches,
            // and then the handler returns before creating a dialog.
            var printProtokoll = PrintProtokoll.None;
            if (sender == menuDruckenProtokolleFehlerprotokoll)
            {
                printProtokoll = PrintProtokoll.Fehlerprotokoll;
                // Only in Angebotspruefung does the error protocol require a bidder selection
                // first; a false SelectBieter result cancels the print.
                if (Dc.CurrentModule == ProgramModule.Angebotspruefung &&
                    !SelectBieter(true, false, true))
                {
                    return;
                }
            }
            if (sender == menuDruckenProtokolleLueckenprotokoll)
            {
                printProtokoll = PrintProtokoll.Lueckenprotokoll;
            }
            if (sender == menuDruckenProtokolleVariantenvergleich)
            {
                printProtokoll = PrintProtokoll.Variantenvergleich;
            }
            if (sender == menuDruckenProtokolleWesentlichePositionen)
            {
                printProtokoll = PrintProtokoll.WesentlichePositionen;
            }
            if (sender == menuDruckenProtokolleGarantiemengen)
            {
                printProtokoll = PrintProtokoll.GarntiemengenPositionen;
            }
            if (sender == menuDruckenProtokolleRegiepositionen)
            {
                printProtokoll = PrintProtokoll.Regiepositionen;
            }

            // For example, a click on menuDruckenProtokolleLueckenprotokoll sets Lueckenprotokoll,
            // passes this check and opens FormPrintProtocol with DpLvProtokoll.
            if (printProtokoll == PrintProtokoll.None)
            {
                return;
            }

            using var dlgLvProtokoll = new FormPrintProtocol(Dc, Dc.Config.DpLvProtokoll, printProtokoll);
            dlgLvProtokoll.ShowDialog();
        }

        private void menuDruckenPunktebewertung_Click(object sender, EventArgs e)
        {
            using var fph = new FormPrintPunktebewertung(Dc, Dc.Config.DpPositionPunkte);
            fph.ShowDialog();
        }

        private void menuDruckenVergabebestimmungen_Click(object sender, EventArgs e)
        {
            using var fph = new FormPrintPunktebewertung(Dc, Dc.Config.DpPositionPunkte);
            fph.ShowDialog();
        }

        private void menuDruckenSonderauswertungBieterlueckenvergleich_Click(object sender, EventArgs e)
        {
            // A bidder selection with the same arguments as the Preisspiegel print must succeed
            // before the gap comparison dialog is created.
            if (!SelectBieter(false, true, true))
            {
                return;
            }

            using var formBieterlueckenvergleich = new FormPrintBieterlueckenvergleich(Dc, Dc.Config.DpBieterLueckenVergleich);

            formBieterlueckenvergleich.ShowDialog();
        }

        private void menuDruckenSonderauswertungMittelpreisabweichung_Click(object sender, EventArgs e)
        {
            // The five Sonderauswertung entries share CallPrintSpiegelSonderauswertung and differ
            // only in the type passed; the Pauschalpositionen entry maps to EinheitFilter.
            CallPrintSpiegelSonderauswertung(SpiegelSonderauswertungType.Abweichungsanalyse);
        }

        private void menuDruckenSonderauswertungPreisanteile_Click(object sender, EventArgs e)
        {
            CallPrintSpiegelSonderauswertung(SpiegelSonderauswertungType.Summenanteile);
        }

        private void menuDruckenSonderauswertungPreisbereich_Click(object sender, EventArgs e)
        {
            CallPrintSpiegelSonderauswertung(SpiegelSonderauswertungType.Preisbereich);
        }

        private void menuDruckenSonderauswertungPauschalpositionen_Click(object sender, EventArgs e)
        {
            CallPrintSpiegelSonderauswertung(SpiegelSonderauswertungType.EinheitFilter);
        }

        private void menuDruckenSonderauswertungAbcAnalyse_Click(object sender, EventArgs e)
        {
            CallPrintSpiegelSonderauswertung(SpiegelSonderauswertungType.AbcAnalyse);
        }

        private void menuDruckenAuftragsLv_Click(object sender, EventArgs e)
        {
            // Abrechnung routes to _abreControl; other modules print the Auftrags-LV for the
            // bidder from GetBieterForPrint.
            if (Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                _abreControl.PerformAbreAction(AbreCommands.PrintAuftragslv);
                return;
            }

            var bieter = GetBieterForPrint();
            if (bieter == null)
            {
                // Unlike the LV print, this branch shows FormMain_PreisspiegelEmpty whenever no
                // bidder is found, without checking Dc.Project.Spiegel.
                FormUtils.ShowMessageBoxWarning(Properties.Resources.FormMain_PreisspiegelEmpty);
                return;
            }

            ShowPrintLeistungsverzeichnis(PrintOutputType.LvAuftrag, bieter);
        }

        private void menuDruckenSollIstVergleich_Click(object sender, EventArgs e)
        {
            _abreControl.PerformAbreAction(AbreCommands.Rechnungsvergleich);
        }

        private void menuDruckenRechnung_Click(object sender, EventArgs e)
        {
            // ResetCurrentRechnung is called first, so the PrintRechnung action runs after the
            // current Rechnung state in _abreControl has been reset.
            _abreControl.ResetCurrentRechnung();
            _abreControl.PerformAbreAction(AbreCommands.PrintRechnung);
        }

        private void menuDruckenAufmaßblatt_Click(object sender, EventArgs e)
        {
            _abreControl.PerformAbreAction(AbreCommands.Aufmassblatt);
        }

        private void menuDruckenZusammenstellung_Click(object sender, EventArgs e)
        {
            // No report is built here; only the errors already collected in _aePrint are shown.
            AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPriceSummary, _aePrint);
        }

        private void menuDruckenTestPreisleiste2Part_Click(object sender, EventArgs e)
        {
            // The mode is written to the shared Dc.Config.DpAusschreibung before PrintPreisleisten
            // reads it; the four Preisleiste test handlers differ only in this value, and it
            // remains set after the handler returns.
            Dc.Config.DpAusschreibung.PrintPreisleistenArt = PreisleistenMode.TwoParts;
            var report = ReportHandler.PrintPreisleisten(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                Dc.Config.DpAusschreibung,
                Dc.Config.DpAusschreibung.CurrencyPrint,
                _aePrint);

            // The report is previewed only when ShowReportWhenError returns true for _aePrint.
            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPreisleiste, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestPreisleisteMultiPart_Click(object sender, EventArgs e)
        {
            // Same test as menuDruckenTestPreisleiste2Part_Click with PreisleistenMode.Multipart.
            Dc.Config.DpAusschreibung.PrintPreisleistenArt = PreisleistenMode.Multipart;
            var report = ReportHandler.PrintPreisleisten(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                Dc.Config.DpAusschreibung,
                Dc.Config.DpAusschreibung.CurrencyPrint,
                _aePrint);
            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPreisleiste, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestPreisleiste1Part_Click(object sender, EventArgs e)
        {
            // Same test with PreisleistenMode.OneLine.
            Dc.Config.DpAusschreibung.PrintPreisleistenArt = PreisleistenMode.OneLine;
            var report = ReportHandler.PrintPreisleisten(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                Dc.Config.DpAusschreibung,
                Dc.Config.DpAusschreibung.CurrencyPrint,
                _aePrint);
            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPreisleiste, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestPreisleiste1PartShort_Click(object sender, EventArgs e)
        {
            // Same test with PreisleistenMode.OneLineWithoutParts.
            Dc.Config.DpAusschreibung.PrintPreisleistenArt = PreisleistenMode.OneLineWithoutParts;
            var report = ReportHandler.PrintPreisleisten(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                Dc.Config.DpAusschreibung,
                Dc.Config.DpAusschreibung.CurrencyPrint,
                _aePrint);
            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPreisleiste, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestMenge_Click(object sender, EventArgs e)
        {
            // The return value of PrintMenge is not kept, so this test only shows the errors
            // collected in _aePrint and never opens a preview.
            ReportHandler.PrintMenge(Dc, PrintOutputType.LvAngebot, dataGridViewMain.GetCurrentPosition(), Dc.Project.CurrentVariantengruppe,
                 Dc.Config.DpAusschreibung, _aePrint);
            AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintMenge, _aePrint);
        }

        private void menuDruckenTestMbEinzel_Click(object sender, EventArgs e)
        {
            // This test collects its errors in its own AvaError rather than in _aePrint.
            var ae = new AvaError("TEST-MbEinzel");
            // The protocol runs with the object returned by Copy() instead of passing
            // Dc.Config.DpMbProtokoll itself.
            var dpmp = (DruckParamsMbProtocol)Dc.Config.DpMbProtokoll.Copy();
            var currentPos = dataGridViewMain.GetCurrentPosition();
            // Requires a current grid position whose Einheit is set according to
            // EinheitClass.IsSet; the || short-circuit keeps IsSet from being called on a null
            // position.
            if (currentPos == null || !EinheitClass.IsSet(currentPos.Einheit))
            {
                FormUtils.ShowMessageBoxWarning("Keine Position mit Mengen ausgewählt!");
                return;
            }

            // CreateMbProtokoll builds the protocol data from the project's Mb, the parameter
            // object, the position and Dc.Config.Mro; PrintMbProtocol turns that data into the
            // report, which is previewed without an error check.
            var report = ReportHandler.PrintMbProtocol(ReportDataCreator.CreateMbProtokoll(Dc.Project.GetMb(), dpmp, ae, currentPos, Dc.Config.Mro), Dc, dpmp, ae);

            ReportHandler.LaunchReportPreview(Dc, report, "mb-test");
        }

        private void menuDruckenTestPreis2Part_Click(object sender, EventArgs e)
        {
            // The four price test handlers follow the Preisleiste pattern but write the mode to
            // Dc.Config.DpAngebot and call PrintPreise, which also receives _clv and whether the
            // current position is in a calculation group of the current variant group.
            Dc.Config.DpAngebot.PrintPreisleistenArt = PreisleistenMode.TwoParts;
            var report = ReportHandler.PrintPreise(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                _clv,
                dataGridViewMain.GetCurrentPosition().IsPosInCalcGroup(Dc.Project.CurrentVariantengruppe),
                Dc.Config.DpAngebot,
                _aePrint);

            // The preview opens only when ShowReportWhenError returns true.
            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPrices, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestPreisMultiPart_Click(object sender, EventArgs e)
        {
            // Same price test with PreisleistenMode.Multipart.
            Dc.Config.DpAngebot.PrintPreisleistenArt = PreisleistenMode.Multipart;
            var report = ReportHandler.PrintPreise(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                _clv,
                dataGridViewMain.GetCurrentPosition().IsPosInCalcGroup(Dc.Project.CurrentVariantengruppe),
                Dc.Config.DpAngebot,
                _aePrint);

            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPrices, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestPreis1Part_Click(object sender, EventArgs e)
        {
            // Same price test with PreisleistenMode.OneLine.
            Dc.Config.DpAngebot.PrintPreisleistenArt = PreisleistenMode.OneLine;
            var report = ReportHandler.PrintPreise(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                _clv,
                dataGridViewMain.GetCurrentPosition().IsPosInCalcGroup(Dc.Project.CurrentVariantengruppe),
                Dc.Config.DpAngebot,
                _aePrint);

            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPrices, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestPreis1PartShort_Click(object sender, EventArgs e)
        {
            // Same price test with PreisleistenMode.OneLineWithoutParts.
            Dc.Config.DpAngebot.PrintPreisleistenArt = PreisleistenMode.OneLineWithoutParts;
            var report = ReportHandler.PrintPreise(
                Dc,
                PrintOutputType.LvAngebot,
                Dc.Project.CurrentVariantengruppe,
                dataGridViewMain.GetCurrentPosition(),
                _clv,
                dataGridViewMain.GetCurrentPosition().IsPosInCalcGroup(Dc.Project.CurrentVariantengruppe),
                Dc.Config.DpAngebot,
                _aePrint);
            if (AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPrices, _aePrint))
            {
                ReportHandler.LaunchReportPreview(Dc, report, "Test");
            }
        }

        private void menuDruckenTestZusammenstellungPreisleiste_Click(object sender, EventArgs e)
        {
            // The ReportHandler instance is disposed when the using block ends, after
            // LaunchReportPreview has returned; the error report for _aePrint is shown after that.
            using (var rh = new ReportHandler(Dc))
            {
                // The Preisleiste summary passes null where the price summary passes _clv, and
                // uses DpAusschreibung instead of DpAngebot.
                rh.PrintZusammenstellung(Dc, PrintOutputType.LvAngebot, Dc.Project,
                    null, Dc.Project.CurrentVariantengruppe, dataGridViewMain.GetCurrentPosition(), Dc.Config.DpAusschreibung, _aePrint);
                rh.LaunchReportPreview("Test");
            }

            AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPriceSummary, _aePrint);
        }

        private void menuDruckenTestZusammenstellungPreis_Click(object sender, EventArgs e)
        {
            using (var rh = new ReportHandler(Dc))
            {
                // Price summary variant: passes _clv and DpAngebot, and previews as in the
                // Preisleiste summary.
                rh.PrintZusammenstellung(Dc, PrintOutputType.LvAngebot, Dc.Project, _clv,
                    Dc.Project.CurrentVariantengruppe, dataGridViewMain.GetCurrentPosition(), Dc.Config.DpAngebot, _aePrint);
                rh.LaunchReportPreview("Test");
            }

            AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPriceSummary, _aePrint);
        }

        private void menuDruckenTestSpiegelPositionStats_Click(object sender, EventArgs e)
        {
            // Builds position statistics from the price comparison held in _cs for the current
            // position; no preview is opened, and only the errors in _aePrint are shown.
            ReportHandler.PrintSpiegelPositionStats(Dc, Dc.Project.CurrentVariantengruppe, 
                _cs, dataGridViewMain.GetCurrentPosition(), Dc.Config.DpPosSpiegel, _aePrint);
            AvaError.ShowReportWhenError(Dc, Properties.Resources.FormMain_DebugErrorPrintPositionComparinson, _aePrint);
        }

        private void menuDruckenTestBieterPositions_Click(object sender, EventArgs e)
        {
        }

        private void menuDruckenTestPdf_Click(object sender, EventArgs e)
        {
            // Calls the static PDF test on ReportHandler without any project data.
            ReportHandler.TestPdfToImage();
        }

        #endregion
    }
}

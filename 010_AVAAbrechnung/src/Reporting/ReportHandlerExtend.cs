/*
 * Builds the printable reports for billing: invoices with their summary sheets, offer and contract
 * LVs, target/actual comparisons, measurement sheets, BKI price conversion protocols and
 * cost/quantity evaluations. Each builder follows the same order: it creates parameter objects,
 * builds report data, calls InitPositions and then InitLayout, and creates the report document.
 * Several builders stop right after InitPositions when the shared AvaError reports a failure. The
 * instance methods fill the global text variables in Globals.Tv, and the invoice, contract LV and
 * target/actual methods store their result in the inherited CurrentReport. The static methods
 * return the report to the caller. Summary sheets are rendered as separate reports, and their
 * pages are then moved into the invoice report.
 */
using AVAAbrechnung.BkIndex;
using AVAAbrechnung.DataTypes;
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.InitData;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Reporting.MainReports;
using AVAAbrechnung.Reporting.ReportData;
using AVAAbrechnung.Reporting.SubReports;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraReports.UI;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting;

public class ReportHandlerExtend(DataControl dc) : ReportHandler(dc)
{

    /// <summary>
    /// PrintRechnung sets CurrentReport to null first and assigns it only as its last step, so this
    /// is false if that run did not get to the end.
    /// </summary>
    public bool HasReport => CurrentReport is not null;

    public void PrintRechnung(
        AbreProjectData abreData,
        ProjectConfig cfg,
        Rechnung currentRechnung,
        CalculatedLeistungsverzeichnisAbrechnung clv,
        CalculatedRechnung cre,
        CalculatedRechnung creOriginal,
        PrintOutputType ptt,
        DruckParamsPositionAbrechnung dp,
        AvaError ae)
    {
        // Passes no callback, so this overload never shows the quantity precision warning.
        PrintRechnung(abreData, cfg, currentRechnung, clv, cre, creOriginal, ptt, dp, ae, null);
    }

    public void PrintRechnung(
        AbreProjectData abreData,
        ProjectConfig cfg,
        Rechnung currentRechnung,
        CalculatedLeistungsverzeichnisAbrechnung clv,
        CalculatedRechnung cre,
        CalculatedRechnung creOriginal,
        PrintOutputType ptt,
        DruckParamsPositionAbrechnung dp,
        AvaError ae,
        Action? showQuantityPrecisionWarning)
    {
        // Clears the previous report so that a run that throws does not leave an older invoice in
        // CurrentReport.
        CurrentReport = null;
        // These three calls write project, LV and invoice values into the shared Globals.Tv, so
        // each print call overwrites the values of the previous one.
        TextVariablesAbre.SetLvVariables(Globals.Tv, abreData.Kenndaten, cfg);
        TextVariables.SetCalculatedLv(Globals.Tv, clv, abreData.Kenndaten.AuftragnehmerFirma, abreData.Kenndaten.AuftragnehmerPerson, cfg);
        TextVariablesAbre.SetCalculatedRechnung(Globals.Tv, currentRechnung, cre, creOriginal, dp);


        ////Abrechnungsfaktoren
        var (calculatedRechnungKostentraeger, rechnungKostentraeger) = KostentraegerPrintCalculation.Calculate(abreData, cfg, currentRechnung, dp, new AvaResource(ptt, dp, ae), ae);

        // Bundles the current and original calculated invoice with the cost-bearer split computed
        // just above, so positions and summary sheets read the same data.
        var positionData = new PositionReportParamsAbre(Dc, ptt, abreData.Positions, clv, cre, creOriginal, calculatedRechnungKostentraeger, currentRechnung, rechnungKostentraeger, abreData.Kenndaten.PreisbasisDate, dp, ae);
        // If no first header line is configured, it falls back to "Vorhaben: LvBezeichnung", for
        // example "Neubau: Rohbau".
        if (string.IsNullOrEmpty(positionData.HeaderInfo.Kopfzeile1))
        {
            positionData.HeaderInfo.Kopfzeile1 += abreData.Kenndaten.Vorhaben + ": " + abreData.Kenndaten.AuftragsKenndaten.LvBezeichnung;
        }
        // The order code goes into the second header line only when a code exists and that line is
        // still empty. It starts with a space.
        if (!string.IsNullOrEmpty(abreData.Kenndaten.AuftragCode) && string.IsNullOrEmpty(positionData.HeaderInfo.Kopfzeile2))
            positionData.HeaderInfo.Kopfzeile2 += " " + positionData.Resource.GetString("Heading_Auftragscode") + ": " + abreData.Kenndaten.AuftragCode;
        var reportData = new PositionReportDataRechnung(positionData);
        // Positions must be initialised before the layout, and HasQuantityPrecisionLoss is read
        // only after both steps.
        reportData.InitPositions();
        reportData.InitLayout();
        // The warning appears only when quantities print with exactly 2 decimals, some value would
        // lose digits, and a callback was given. Any other digit count shows no warning.
        if (dp.NfpMengen.DecimalDigits == 2 && reportData.HasQuantityPrecisionLoss
            && showQuantityPrecisionWarning is not null)
        {
            showQuantityPrecisionWarning();
        }

        // The main report is built and its document created before any summary sheet, because
        // PrintSummenblatt inserts its pages into this report's page list.
        var reportMain = new ReportRechnung(reportData);
        reportMain.InitializeReport();
        reportMain.CreateDocument();
        // false selects the current values, and the third argument is the cost-bearer short name
        // (see the loop below); null means no cost-bearer filter.
        var reportDataSummenblatt = new ReportDataSummenblatt(positionData, false, null);
        PrintSummenblatt(dp, reportDataSummenblatt, reportMain);

        //if needed, print Kosteheraeger additional Summenbl?tter
        if (dp.PrintKostentraegerAufteilung && currentRechnung is Abschlagsrechnung)
        {
            // Adds one extra summary sheet for each cost bearer, but only for Abschlagsrechnung
            // invoices.
            foreach (var kostentraeger in abreData.KostentraegerCol)
            {
                var reportDataKostentraeger = new ReportDataSummenblatt(positionData, false, kostentraeger.ShortName);
                PrintSummenblatt(dp, reportDataKostentraeger, reportMain);
            }
        }

        //if needed, print Support Summenblatt
        if (dp.PrintOriginalValues && cre.Summen.RechnungsbetragInklSkontoBrutto.Gesamtpreis !=
            creOriginal.Summen.RechnungsbetragInklSkontoBrutto.Gesamtpreis)
        {
            // Adds a summary sheet with the original values when that option is set and the gross
            // total including discount differs from the original; true selects the original
            // values.
            var reportDataOriginal = new ReportDataSummenblatt(positionData, true, null);
            PrintSummenblatt(dp, reportDataOriginal, reportMain);
        }

        // The cover sheet is added after all summary sheets, with its target derived from the
        // output type.
        if (dp.PrintDeckblatt) reportMain.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentHandler.PrintOutputTypeToTarget(positionData.Ptt));
        reportMain.FinalizeReport();

        CurrentReport = reportMain;

    }

    /// <summary>
    /// Renders one summary sheet as its own report and moves its pages into the invoice report. The
    /// mode decides whether the pages go at the front or the end.
    /// </summary>
    private static void PrintSummenblatt(DruckParamsPositionAbrechnung dp, ReportDataSummenblatt reportData, ReportRechnung reportContentSection)
    {
        reportData.InitLayout();
        var reportSummenblatt = new ReportSummenblatt(reportData);
        reportSummenblatt.InitializeReport();
        reportSummenblatt.CreateDocument();
        if (dp.PrintModeRechnung == RechnungPrintMode.FullPrintSumSheetFront)
        {
            // Inserting at index 0 in reverse order keeps the sheet's own page order. Pages A,B
            // are inserted as B and then A, giving A,B,main. Because each later call inserts in
            // front, the last summary sheet printed ends up first.
            foreach (var page in reportSummenblatt.Pages.Reverse())
            {
                // Null pages are skipped in both branches.
                if (page != null)
                {
                    reportContentSection.Pages.Insert(0, page);
                }
            }
        }
        else
        {
            // Appends the pages in the order of the calls: main pages first, then the normal
            // sheet, then the cost-bearer sheets, then the original-values sheet.
            foreach (var page in reportSummenblatt.Pages)
            {
                if (page != null)
                {
                    reportContentSection.Pages.Add(page);
                }
            }
        }
    }

    /// <summary>
    /// Does not clear CurrentReport, so if InitPositions reports errors the method returns early
    /// and the previous report stays in place.
    /// </summary>
    public void PrintAngebotsLv(
        AbreProjectData abreData,
        ProjectConfig cfg,
        CalculatedLeistungsverzeichnisAbrechnung clv,
        List<ICalcGroup> auftraege,
        DruckParamsPositionLvAngebot dp,
        AvaError ae)
    {
        TextVariablesAbre.SetLvVariables(Globals.Tv, abreData.Kenndaten, cfg);
        TextVariables.SetCalculatedLv(Globals.Tv, clv, abreData.Kenndaten.AuftragnehmerFirma, abreData.Kenndaten.AuftragnehmerPerson, cfg);
        var positionData = new PositionReportParamsLvAbre(Dc, abreData, auftraege, PrintOutputType.LvAngebot, dp, ae, clv, cfg.HeaderFooter);
        var reportData = new PositionReportDataLvAngebotAbre(positionData);
        reportData.InitPositions();
        if (!ae.IsSuccessful(true)) return;
        reportData.InitLayout();
        // Built through the inherited PrintLv and PostProcessLvReport, rather than through the
        // explicit finalize-and-assign steps used for the contract LV.
        var reportContent = PrintLv(reportData);
        if (dp.PrintDeckblatt) reportContent.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentTarget.Angebot);
        PostProcessLvReport(reportContent, ae);
    }

    public void PrintAuftragsLv(
        AbreProjectData abreData,
        ProjectConfig cfg,
        CalculatedLeistungsverzeichnisAbrechnung clv,
        List<ICalcGroup> auftraege,
        DruckParamsPositionLvAuftrag dp,
        AvaError ae)
    {
        TextVariablesAbre.SetLvVariables(Globals.Tv, abreData.Kenndaten, cfg);
        TextVariables.SetCalculatedLv(Globals.Tv, clv, abreData.Kenndaten.AuftragnehmerFirma, abreData.Kenndaten.AuftragnehmerPerson, cfg);
        // Same setup as the offer LV, except for the output type and the report data class.
        var positionData = new PositionReportParamsLvAbre(Dc, abreData, auftraege, PrintOutputType.LvAuftrag, dp, ae, clv, cfg.HeaderFooter);
        var reportData = new PositionReportDataLvAuftragAbre(positionData);
        reportData.InitPositions();
        if (!ae.IsSuccessful(true)) return;
        reportData.InitLayout();
        var reportContent = CreateReport(new ReportAuftragsLv(reportData));
        if (dp.PrintDeckblatt) reportContent.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentTarget.Auftrag);
        reportContent.FinalizeReport();
        CurrentReport = reportContent;
    }

    /// <summary>
    /// Sets no text variables and takes only the precomputed target/actual data.
    /// </summary>
    public void PrintSollIstVergleich(
        CalculatedSollIst csi,
        DruckParamsPositionSollIst dp,
        AvaError ae)
    {
        var positionData = new PositionReportParamsSollIst(Dc, dp, ae, csi);
        var reportData = new PositionReportDataSollIst(positionData);
        reportData.InitPositions();
        if (!ae.IsSuccessful(true)) return;
        reportData.InitLayout();
        var reportContent = CreateReport(new ReportSollIst(reportData));
        reportContent.FinalizeReport();
        CurrentReport = reportContent;
    }

    /// <summary>
    /// Always returns the multi-column invoice variant of the summary table.
    /// </summary>
    public static ReportZusammenstellungBase CreateGroupZusammenstellungRechnung(AvaReportParams avaRp, int maxLevel, LayoutParamsZusammenstellungRechnung layout, AvaResource resource, AvaError ae)
    {
        return new ReportZusammenstellungMultiColRechnung(avaRp, maxLevel, layout, resource, ae);
    }

    /// <summary>
    /// Passes no callback, so no precision warning is shown.
    /// </summary>
    public static AvaReport? PrintAufmassblatt(DataControl dc, AbreAmBlCollection amBlCollection, RechnungRestriction? rr, DruckParamsAusmassblatt dp, AvaError ae)
    {
        return PrintAufmassblatt(dc, amBlCollection, rr, dp, ae, null);
    }

    public static AvaReport? PrintAufmassblatt(DataControl dc, AbreAmBlCollection amBlCollection, RechnungRestriction? rr, DruckParamsAusmassblatt dp, AvaError ae, Action? showQuantityPrecisionWarning)
    {
        if (rr is not null)
        {
            // Lines are removed from the ItemCopy result rather than from the passed collection.
            amBlCollection = (AbreAmBlCollection)amBlCollection.ItemCopy();
            foreach (var amBl in amBlCollection)
            {
                MblAbrePosition? pausePos = null;
                // pausePos is set at a position the restriction forbids and cleared again at the
                // next allowed one, so every line in between is removed too. For P1 allowed, sum,
                // P2 forbidden, text, P3 allowed, the lines P2 and text are removed. ToList lets
                // the loop remove lines while it runs.
                foreach (var line in amBl.AmBr.ToList()) //if a pause position is in the aufmassblatt, the following positions are also included, so as not to remove end summe and end lines
                {
                    if (line is MblAbrePosition pos)
                        pausePos = RechnungRestriction.IsPosLineAllowed(rr, pos, amBl.Az) ? null : pos;
                    if (pausePos != null)
                        amBl.AmBr.Remove(line);
                }
            }
            // In OnlyFrom mode, sheets with no MblPosition line left after filtering are dropped
            // completely.
            if (dp.Mode == MbProtocolMode.OnlyFrom)
                foreach (var removeAmBl in amBlCollection.ToList())
                {
                    if (!removeAmBl.AmBr.Any((x) => x is MblPosition))
                        amBlCollection.Remove(removeAmBl);
                }
        }
        var amBlPrint = ReportDataCreatorExt.CreateAmBlPrint(dc, dc.AbreData, amBlCollection, dp, ae);

        // The same rule as for invoices applies: the warning appears only with 2 decimals,
        // detected loss and a given callback.
        if (dp.NfpMengen.DecimalDigits == 2
            && amBlPrint.Any(sheet =>
                QuantityPrintPrecision.LosesPrecision(sheet.Data, dp.NfpMengen.DecimalDigits))
            && showQuantityPrecisionWarning is not null)
        {
            showQuantityPrecisionWarning();
        }

        // Passes a new, empty MblDataCollection alongside the prepared sheets.
        var report = CreateReport(
            new ReportAusmassblatt(amBlPrint, new ReportDataMb(dc, new MblDataCollection(), dc.Config, dp, ae)));

        return report;
    }

    public static AvaReport? PrintBkiPreisumrechnungProtokoll(DataControl dc, SortedDictionary<string, LtUrCalcDataCollection> displayData, AvaError ae)
    {
        // Merges entries under the key "outer key|Preisanteil". With SumSameBkiLt, a repeated Bki
        // under the same key is not added as a new row. Its Leistungsteil is appended to the first
        // entry that has that Bki. Example: entries (Bki 1, LT a) and (Bki 1, LT b) become one row
        // with b in LeistungsteileWithSameBki. Without the option, every entry becomes its own
        // row.
        var dp = dc.Config.DpBkiPreisumrechnung;

        var headerData = new HeaderData(dc, PrintOutputType.BkiPreisumrechnung, dc.Config, dp, ae);
        SortedDictionary<string, LtUrCalcDataCollection> displayDataUnique = new();
        SortedDictionary<string, List<string>> sameBkiLtChecker = new();
        foreach (var bkiPositionLt in displayData)
        {
            foreach (var entry in bkiPositionLt.Value)
            {
                string key = bkiPositionLt.Key + "|" + entry.Preisanteil;
                if (!displayDataUnique.TryGetValue(key, out var collection))
                {
                    collection = new LtUrCalcDataCollection();
                    displayDataUnique.Add(key, collection);
                    sameBkiLtChecker.Add(key, new List<string>());
                }

                if (dp.SumSameBkiLt && sameBkiLtChecker[key].Contains(entry.Bki))
                {
                    displayDataUnique[key].First(x => x.Bki == entry.Bki).LeistungsteileWithSameBki.Add(entry.Leistungsteil);
                }
                else
                {
                    collection.Add(entry);
                    sameBkiLtChecker[key].Add(entry.Bki);
                }
            }
        }
        var reportData = new SectionReportDataBkiPreisumrechnung(headerData, displayDataUnique,
            new LayoutParamsBkiPreisumrechnung(dc.Config.DpBkiPreisumrechnung, headerData.Resource));
        // Error sections come from the errors collected in ae up to this point.
        reportData.InitErrorDataSections(ae.ErrorList.ToList(), Globals.PathWork, ae);
        var reportContent = new ReportSections(reportData);
        reportContent.InitializeReport();
        reportContent.CreateDocument();
        reportContent.FinalizeReport();
        return reportContent;
    }

    public static AvaReport? PrintKma(DataControl dc, KmDataCollection kmData, KmaSettings ks, DruckParamsPositionKmA dp, AvaError ae)
    {
        var positionData = new PositionReportParamsKma(dc, kmData, ks, PrintOutputType.KostenMengenAuswertung, dp, ae);
        var reportData = new PositionReportDataKma(positionData);
        reportData.InitPositions();
        // Returns null when position initialisation fails, so callers must check the result.
        if (!ae.IsSuccessful(true)) return null;
        reportData.InitLayout();
        var reportMain = new ReportPositionsKma(reportData);
        reportMain.InitializeReport();
        reportMain.CreateDocument();
        reportMain.FinalizeReport();
        return reportMain;
    }
}

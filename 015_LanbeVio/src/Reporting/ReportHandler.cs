/*
 * Builds the program's printouts as DevExpress reports. Most print methods follow the same path.
 * They fill the LV text variables in the shared Globals.Tv, wrap project, configuration, variant
 * group and print parameters in a report-params object, then run InitPositions and InitLayout on a
 * report-data object. After that they hand the data to a report class that is initialized,
 * rendered with CreateDocument and finalized. The shared AvaError is checked between these steps,
 * and a failed step ends the print early. Instance methods keep their result in CurrentReport,
 * which LaunchReportPreview(extension) shows and Dispose releases, while static methods return the
 * report or open a preview themselves. Comparisons with more bidders than fit on a page, and
 * layouts with mirrored margins, are rendered as several reports whose pages are merged into one.
 */
using LanbeVio.AvaText.Documents;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using Punktebewertung = LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Ifc;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Deckblaetter;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using LanbeVio.UiControls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace LanbeVio.Reporting;

/// <summary>
/// Stellt Funktionen zur Verfügung, um aus den Daten des Programms Berichte und Ausdrucke zu erzeugen.
/// </summary>
public class ReportHandler : IDisposable
{
    /// <summary>
    /// Shared program data. It supplies the configurations (Config, ConfigPrg), the open Project
    /// and Ptm, through which position texts are loaded. Static methods take a DataControl
    /// parameter instead.
    /// </summary>
    protected readonly DataControl Dc;

    /// <summary>
    /// Report built by the last instance print call that got past its checks. A print method
    /// assigns it only at its very end, so an error reported earlier leaves the previous value in
    /// place. Dispose releases it.
    /// </summary>
    protected AvaReport CurrentReport;

    public ReportHandler(DataControl dc) => Dc = dc;

    /// <summary>
    /// Druckt den Stichwortkatalog.
    /// </summary>
    public void PrintStichwortliste(LvProjectData project, ProjectConfig cfg, Variantengruppe vg, DruckParamsPositionLvStichwortliste dp, AvaError ae)
    {
        // Fills the LV variables of the shared Globals.Tv from this project's Kenndaten, Vergabe
        // and cfg before any report part is built.
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);
        // The Stichwortliste gets its own offer calculation with a newly created BieterClass. It
        // uses the taxes, Mro and currency of the program configuration Dc.Config, not of cfg.
        var stichwortReportData = new PositionReportDataStichwortliste(new PositionReportParamsLv(Dc, project, vg, PrintOutputType.Stichwortliste, dp, ae, LogicProject.CalculateAngebot(project, Dc.Config, new BieterClass(),
            new SettingsCalculation(Dc.Config.Taxes, Dc.Config.Mro, Dc.Config.Currency), ae)));
        // Positions and layout are both initialised before the first error check. An error from
        // either step stops the print before any report object exists, so nothing needs disposing
        // at that point.
        stichwortReportData.InitPositions();

        stichwortReportData.InitLayout();

        if (!ae.IsSuccessful())
            return;

        var rp = new ReportStichwortliste(stichwortReportData);
        rp.InitializeReport();

        var printPath = ConfigLoadHandler.GetStandardPrintOutputPath(project.ProjektDirectoryPath, Dc.ConfigPrg, Dc.Config);
        // The preview's default export file name is the standard print output path for the project
        // directory.
        rp.ExportOptions.PrintPreview.DefaultFileName = printPath;

        // Rendering must come before FinalizeReport. Errors from both steps are checked together
        // below.
        rp.CreateDocument();
        rp.FinalizeReport();

        // rp is still local and was never assigned to CurrentReport, so it is disposed here before
        // returning.
        if (!ae.IsSuccessful())
        {
            rp.Dispose();
            return;
        }

        CurrentReport = rp;
    }

    /// <summary>
    /// Druckt eine Position mit ihren aktuellen Inhalt (Positionstext, Zusammenstellung). Wird die Position
    /// nicht in der Liste gefunden wird sie temporär zur Liste hinzugefügt.
    /// </summary>
    public bool PrintSinglePosition(ILvManagement lvm, ProjectConfig cfg, Variantengruppe vg, Positionstext pt, AvaError ae)
    {
        // Builds a temporary position from the text, using the content variant last selected in
        // it. The position is placed under the main group and upper group currently selected in
        // lvm.
        var pos = new LeistungsPosition();
        pos.UpdatePositionPerPositionstext(pt, pt.RecentSelectedContentId);
        pos.Hauptgruppe = lvm.SelectedHg;
        pos.Obergruppe = lvm.SelectedOg;

        // Starts from the Ausschreibung print parameters of the configuration, with upper groups
        // printed separately.
        var dp = new DruckParamsPositionLvAusschreibung(Dc.Config.DpAusschreibung) { PrintModeOg = PrintContentOGs.OgGetrennt };

        // Prints as Ausschreibung (angebot is false) and without a BieterSpiegel, so no Luecken
        // dictionary reaches the report.
        return PrintSinglePosition(lvm, cfg, vg, pos, false, null, dp, ae);
    }

    /// <summary>
    /// Druckt eine Position mit ihren aktuellen Inhalt (Positionstext, Zusammenstellung). Wird die Position
    /// nicht in der Liste gefunden wird sie temporär zur Liste hinzugefügt.
    /// </summary>
    public bool PrintSinglePosition(ILvManagement lvm, ProjectConfig cfg, Variantengruppe vg, Position pos, bool angebot, BieterSpiegel bs, DruckParamsPositionLv dp, AvaError ae)
    {
        LvProjectData project;
        CalculatedLeistungsverzeichnis clv;
        // Only LvProjectData and AbreProjectData can be printed. Abre data is first converted into
        // an LvProjectData. Any other ILvManagement returns false without touching ae or
        // CurrentReport.
        switch (lvm)
        {
            case LvProjectData projectData:
                project = projectData;
                // A given BieterSpiegel is used as the bidder for the calculation. Without one,
                // the project's LocalBieter is used.
                clv = LogicProject.CalculateAngebot(project, cfg, bs ?? project.LocalBieter,
                    new SettingsCalculation(dp, Dc.Config), ae);
                break;

            case AbreProjectData abreProjectData:
                project = AbreDataLvDataAdapter.AbreDataToLvProjectData(abreProjectData);
                // For Abre data, bs plays no part in the calculation, but its Luecken dictionary
                // is still passed to the report parameters below.
                clv = LogicProject.CalculateAngebot(project, cfg, project.LocalBieter, new SettingsCalculation(dp, Dc.Config), ae);
                break;

            default:
                return false;
        }

        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        // Only the object returned by dp.Copy() is changed. The single-position print leaves out
        // the Schlusstext and prints the full Langtext, whatever the caller's settings are.
        var dpPos = (DruckParamsPositionLv)dp.Copy();
        dpPos.PrintSchlusstext = false;
        dpPos.PrintModeLangtext = PrintContentLangtext.FullLangtext;

        // The report starts empty; CurrentReport is replaced only after the new report has been
        // built without errors.
        AvaReport report = null;

        // Any exception thrown while building or rendering becomes a Fatal error in ae. The single
        // check below therefore handles thrown and reported failures alike.
        try
        {
            var positionReportData = new PositionReportDataLvSinglePosition(new PositionReportParamsLv(Dc, project, vg,
                (angebot ? PrintOutputType.LvAngebot : PrintOutputType.LvAusschreibung), dpPos, ae, clv, bs?.LueckenDictionary),
                pos);

            positionReportData.InitPositions();
            positionReportData.InitLayout();

            // After InitializeReport, the report's Id parameter is set to the Id of the first
            // entry in PositionsPrint, before rendering.
            report = new ReportLeistungsverzeichnis(positionReportData);
            report.InitializeReport();
            ((ReportLeistungsverzeichnis)report).Id.Value = positionReportData.PositionsPrint.FirstId;

            report.CreateDocument();
        }
        catch (Exception e)
        {
            ae.OnError("Druckvorschau Position", ErrorType.Fatal, e.Message);
        }

        // report is still null if the exception came before it was created, hence the
        // null-conditional Dispose.
        if (!ae.IsSuccessful())
        {
            report?.Dispose();
            return false;
        }

        CurrentReport = report;
        return true;
    }

    public void PrintAngebotsLv(LvProjectData project, ProjectConfig cfg, BieterClass bieter, CalculatedLeistungsverzeichnis clv, Variantengruppe vg, DruckParamsPositionLvAngebot dp, AvaError ae)
    {
        var type = PrintOutputType.LvAngebot;

        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);
        TextVariables.SetCalculatedLv(Globals.Tv, clv, bieter.Company, bieter.Person, cfg, vg);

        var reportParams = new PositionReportParamsLv(Dc, project, vg, type, dp, ae, clv);

        if (bieter is BieterSpiegel bieterSpiegel)
            reportParams.PosLuecken = bieterSpiegel.LueckenDictionary;

        if (dp.HeaderFooter.AutoFillHeader2)
            reportParams.HeaderInfo.Kopfzeile2 = reportParams.Resource.GetBieterVariantenLine(bieter, vg, dp);

        // A cancellation requested through ae's token ends the print before position
        // initialisation, leaving CurrentReport as it was.
        if (ae.Ct.IsCancellationRequested)
            return;

        var positionReportData = new PositionReportDataLvAngebot(reportParams);
        positionReportData.InitPositions();

        if (!ae.IsSuccessful())
            return;

        positionReportData.InitLayout();

        var reportContentFinal = PrintLv(positionReportData);

        // The Deckblatt is added before PostProcessLvReport, so it is part of the report when it
        // is finalized.
        if (dp.PrintDeckblatt)
            reportContentFinal.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentTarget.Angebot);

        PostProcessLvReport(reportContentFinal, ae);
    }

    /// <summary>
    /// Prints the tender LV. No bidder is involved, so company and person are passed as null to the
    /// calculated-LV variables.
    /// </summary>
    public void PrintAusschreibungsLv(LvProjectData project, ProjectConfig cfg, CalculatedLeistungsverzeichnisProjekt clv, Variantengruppe vg, DruckParamsPositionLvAusschreibung dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);
        TextVariables.SetCalculatedLv(Globals.Tv, clv, null, null, cfg, vg);

        var reportParams = new PositionReportParamsLv(Dc, project, vg, PrintOutputType.LvAusschreibung, dp, ae, clv);
        var positionReportData = new PositionReportDataLvAusschreibung(reportParams);
        positionReportData.InitPositions();

        if (!ae.IsSuccessful())
            return;

        positionReportData.InitLayout();

        var reportContentFinal = PrintLv(positionReportData);

        if (dp.PrintDeckblatt)
            reportContentFinal.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentTarget.Ausschreibung);

        PostProcessLvReport(reportContentFinal, ae);
    }

    /// <summary>
    /// Runs CreateReport for an LV report and casts the ReportSingle result back to
    /// ReportLeistungsverzeichnis.
    /// </summary>
    protected static ReportLeistungsverzeichnis PrintLv(PositionReportDataLv lvData)
    {
        return CreateReport(new ReportLeistungsverzeichnis(lvData)) as ReportLeistungsverzeichnis;
    }

    /// <summary>
    /// Renders a report through its IReportGenerate. With MirrorHorizontalMargins set, the layout's
    /// left and right margins are swapped and a second report is generated. MergeReport then
    /// combines the two page by page. The object returned is the first generated report, which
    /// holds the merged pages.
    /// </summary>
    public static ReportSingle CreateReport(IReportGenerate irg)
    {
        var report1 = irg.Generate();
        report1.GenerateReport();

        if (irg.Layout.MirrorHorizontalMargins)
        {
            irg.Layout.SwitchHorizontalMargins();

            var report2 = irg.Generate();
            report2.GenerateReport();

            MergeReport(report1, report2);
        }

        return report1;
    }

    /// <summary>
    /// Shared final step of the offer and tender LV prints. It finalizes the report, disposes it if
    /// ae holds an error by then, and otherwise makes it CurrentReport.
    /// </summary>
    protected void PostProcessLvReport(ReportLeistungsverzeichnis reportContentFinal, AvaError ae)
    {
        reportContentFinal.FinalizeReport();

        if (!ae.IsSuccessful())
        {
            reportContentFinal.Dispose();
            return;
        }

        CurrentReport = reportContentFinal;
    }

    public void PrintStammdaten(Leistungsbuch lb, DruckParamsPositionStammdaten dp, AvaError ae)
    {
        var plvTexts = new PositionstextCollection();
        if (dp.PrintOverview)
        {
            foreach (var lgUlg in lb.MemberLgUlg)
            {
                // An entry with a non-empty Unterleistungsgruppe is a ULG entry. Without
                // PrintOverviewWithUlg, only plain LG entries are printed.
                if (!dp.PrintOverviewWithUlg && !string.IsNullOrEmpty(lgUlg.Unterleistungsgruppe))
                    continue;

                var textData = new TextIndexClass(lb, lgUlg.Leistungsgruppe, lgUlg.Unterleistungsgruppe, PosHerkunft.Standard,
                    "", "", "", "", "", false);
                // Load errors go into ae. They stop the print at the check after InitPositions.
                var text = Dc.Ptm.GetPositionstext(null, textData, ae);

                plvTexts.Add(text);
            }
        }
        else
        {
            foreach (var lg in dp.SelectedLgs)
            {
                var lgTexts = Dc.Ptm.GetLeistungsgruppe(lb, lg, false, ae);

                foreach (var text in lgTexts)
                    plvTexts.Add(text);
            }
        }

        var prdParams = new PositionReportParamsPos(Dc, plvTexts, PrintOutputType.Stammdaten, dp, ae)
        {
            HeaderInfo =
            {
                Kopfzeile1 = $"{lb.Kenndaten.LbKennung} {lb.Kenndaten.VersionsNummer} - {lb.Kenndaten.Bezeichnung}",
                Kopfzeile2 = lb.Kenndaten.HerausgeberFirma.FirmenName
            }
        };

        var posData = new PositionReportDataPosStammdaten(prdParams, Dc.Project);
        posData.InitPositions();

        if (!ae.IsSuccessful())
            return;

        posData.InitLayout();

        // The report is stored right after CreateReport has rendered it.
        CurrentReport = CreateReport(new ReportStammdaten(posData)) as ReportStammdaten;
    }

    public void PrintPreistabelle(Leistungsbuch lb, Preistabelle prt, PreisIndex preisIndex, DruckParamsPositionPreistabelle dp, AvaError ae)
    {
        var plvTexts = new PositionstextCollection();

        var lbTexts = Dc.Ptm.LoadFullLeistungsbuch(lb, ae, false);    //Positionstexte laden
        foreach (var text in LogicProject.RemoveNoMengenGroupsFromCollection(lbTexts))   //LG-Lösungsweg
        {
            if (dp.SelectedLgs.Contains(text.Leistungsgruppe))     //Falls die Position zur ausgewählten LG gehört
                plvTexts.Add(text);                                 //Zur Liste hinzufügen
        }

        var prdParams = new PositionReportParamsPos(Dc, plvTexts, PrintOutputType.Preistabelle, dp, ae)
        {
            HeaderInfo =
            {
                Kopfzeile1 = $"{lb.Kenndaten.LbKennung} {lb.Kenndaten.VersionsNummer} - {lb.Kenndaten.Bezeichnung}",
                Kopfzeile2 = prt.Name
            }
        };

        var posData = new PositionReportDataPreistabelle(prdParams, Dc.Project, prt, preisIndex);
        posData.InitPositions();

        if (!ae.IsSuccessful())
            return;

        posData.InitLayout();

        CurrentReport = CreateReport(new ReportPreistabelle(posData));
    }

    /// <summary>
    /// Combines the normal report (R) and the margin-swapped report (S). The first loop interleaves
    /// the pages as R0 S0 R1 S1 R2 S2. The second loop counts pages in a 1-2-3-4 cycle and drops
    /// the 2nd and 3rd of each cycle, so three pages each leave R0 S1 R2: odd pages from report1
    /// and even pages from report2.
    /// </summary>
    private static void MergeReport(ReportSingle report1, ReportSingle report2)
    {
        var pagesMax = Math.Min(report1.Pages.Count, report2.Pages.Count);
        for (var i = 0; i < pagesMax; i++)
        {
            // Index 2i+1 sits right behind report1's page i, because i pages of report2 have
            // already been inserted in front of it.
            var insertIndex = 2 * i + 1;

            report1.Pages.Insert(insertIndex, report2.Pages[i]);
        }

        // Remove redundant pages
        var p = 1;
        // Iterates over a copy of the page list, since pages are removed inside the loop.
        foreach (var page in report1.Pages.ToList())
        {
            if (p == 1)
            {
                p++;
                continue;
            }
            if (p == 4)
            {
                p = 1;
                continue;
            }

            report1.Pages.Remove(page);
            p++;
        }

        // If report2 is longer, its extra pages were not interleaved and are appended unchanged at
        // the end.
        if (report2.Pages.Count != pagesMax)
        {
            for (var i = pagesMax; i < report2.Pages.Count; i++)
                report1.Pages.Add(report2.Pages[i]);
        }
    }

    /// <summary>
    /// Prints the price comparison of all bidders. prdSpiegel covers every bidder; it supplies the
    /// per-page bidder limit, the overview data and the table of contents. The position pages
    /// themselves come from CreateSpiegelReport, which splits the bidders into areas. Overview
    /// pages go in front, then documents and the table of contents are added.
    /// </summary>
    public void PrintSpiegelPosition(LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, DruckParamsPositionSpiegel dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var prp = new PositionReportParamsLvSpiegel(Dc, project, cs, vg, PrintOutputType.Spiegel, dp, ae);

        // The bidder column size is computed once from the largest report price and passed to
        // every area report built below.
        var bieterCellSize = LayoutParamsPositionSpiegel.InitBieterCellSize(new PrintLayoutData(project, Dc.Config, cs.Positions, cs.GetMaxPreisReportValue()), dp, 0);

        var prdSpiegel = new PositionReportDataSpiegel(prp, bieterCellSize, cs.BieterCount, 0);
        prdSpiegel.InitPositions();

        if (!ae.IsSuccessful())
            return;

        prdSpiegel.InitLayout();

        var rSpgAll = CreateSpiegelReport(cs, prdSpiegel, prp, bieterCellSize);
        // Null means no report was built, as when the comparison has no bidders. CurrentReport is
        // then left unchanged.
        if (rSpgAll == null)
            return;

        if (dp.PrintSummenblatt)
        {
            // Overview pages are added only with a summary sheet requested and at least one of
            // graphic or table chosen.
            if (dp.PrintOverviewGraphic || dp.PrintOverviewTable)
            {
                var rOw = new ReportSpiegelBieterOverview(prdSpiegel, prdSpiegel.OverviewData, ((LayoutParamsPositionSpiegel)prdSpiegel.Layout).Gesamt);
                rOw.InitializeReport();
                rOw.CreateDocument();

                // Inserting at index 0 from the last page backwards keeps the order. For overview
                // pages O0 O1, O1 is inserted first and O0 then goes in front of it.
                for (var i = rOw.Pages.Count - 1; i >= 0; i--)
                    rSpgAll.Pages.Insert(0, rOw.Pages[i]);
            }
        }

        // Both run after all comparison and overview pages are in place.
        ReportHelper.InsertDocuments(rSpgAll, dp.PrintDocuments, dp.Documents);
        ReportHelper.PrintTableOfContents(rSpgAll, prdSpiegel, dp.PrintToc);

        rSpgAll.FinalizeReport();

        // CurrentReport is set only while ae still reports success after finalizing.
        if (!ae.IsSuccessful())
            return;

        CurrentReport = rSpgAll;
    }

    /// <summary>
    /// Splits the bidders into areas of at most MaxBieterCount and renders one report per area.
    /// Example: 7 bidders with a limit of 3 give passes starting at 0, 3 and 6 with counts 3, 3 and
    /// 1, as areas A, B and C. Area A, or the only report when all bidders fit, becomes the result.
    /// The pages of later areas are inserted behind each of its pages.
    /// </summary>
    private static ReportSpiegelPositions CreateSpiegelReport(CalculatedSpiegel cs, PositionReportDataSpiegel spDataAll, PositionReportParamsLvSpiegel prp, Size bieterCellSize)
    {
        // Spiegel createn
        ReportSpiegelPositions rSpgAll = null;
        var bieterCounter = 0;

        List<ReportSpiegelPositions> bereichReports = [];

        // The area starts at 'A' only when the bidders do not fit one page width. ' ' marks a
        // single area with no area title. Incrementing the char after each pass gives B, C and so
        // on.
        var bereich = spDataAll.MaxBieterCount < cs.BieterCount ? 'A' : ' ';

        while (cs.BieterCount > bieterCounter)
        {
            // The last area takes the remaining bidders: 7 - 6 = 1 in the example above.
            var bieterCount = Math.Min(cs.BieterCount - bieterCounter, spDataAll.MaxBieterCount);

            var prdSpiegel = new PositionReportDataSpiegel(prp, bieterCellSize, bieterCount, bieterCounter);
            prdSpiegel.InitPositions();
            prdSpiegel.InitLayout();

            if (bereich != ' ') //Im Kopftext wird der Name des Bereiches ausgewiesen.
                prdSpiegel.HorizontalPageNumber = string.Format(prdSpiegel.Resource.GetString("PageHeader_Bereich", PrintResourceLanguage.First), bereich);

            var rSpg = new ReportSpiegelPositions(prdSpiegel);
            rSpg.InitializeReport();
            rSpg.CreateDocument();

            // Reports jedes Bereiches für spätere Eintragung in rSpgAll spreichern
            if (bereich == 'A' || bereich == ' ')
            {
                rSpgAll = rSpg;
            }
            else
            {
                bereichReports.Add(rSpg);
            }

            // Advances by the full limit, so the loop ends once every bidder belongs to an area.
            bieterCounter += spDataAll.MaxBieterCount;
            bereich++;
        }

        // Null when cs has no bidders and the loop never ran.
        if (rSpgAll == null)
            return null;

        // Interleaves by page index. With areas A, B and C of two pages each, the result is A0 B0
        // C0 A1 B1 C1. pagesOffset points at the last page placed for the current index, so the
        // next area page goes right behind it. The final increment moves it onto A's next page.
        var pagesOffset = 0;
        for (var i = 0; i < rSpgAll.Pages.Count; i++)
        {
            foreach (var report in bereichReports)
            {
                // An area with fewer pages than A contributes nothing for the later indexes.
                if (report.Pages.Count <= i)
                    continue;

                rSpgAll.Pages.Insert(pagesOffset + 1, report.Pages[i]);
                pagesOffset++;
            }

            pagesOffset++;
        }

        return rSpgAll;
    }

    /// <summary>
    /// Prints the cost estimate. Groups without quantities in the variant group are removed first.
    /// The filtered collection replaces cks.Positions on the passed object, so the caller sees it
    /// afterwards.
    /// </summary>
    public void PrintKostenschaetzung(LvProjectData project, ProjectConfig cfg, CalculatedKostenschaetzung cks, Variantengruppe vg, DruckParamsPositionLvKosten dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        cks.Positions = cks.Positions.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams(vg), true);

        var prdKosten = new PositionReportDataKosten(new PositionReportParamsLvKosten(Dc, project, cks, vg, PrintOutputType.Kostenschaetzung, dp, ae));
        prdKosten.InitPositions();

        if (!ae.IsSuccessful())
            return;

        prdKosten.InitLayout();

        var report = CreateReport(new ReportKostenschaetzung(prdKosten));

        CurrentReport = report;
    }

    public void PrintAuftragsLv(LvProjectData project, ProjectConfig cfg, BieterClass bieter, CalculatedLeistungsverzeichnis clv, Variantengruppe vg, DruckParamsPositionLvAuftrag dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);
        TextVariables.SetCalculatedLv(Globals.Tv, clv, bieter.Company, bieter.Person, cfg, vg);

        var reportParams = new PositionReportParamsLv(Dc, project, vg, PrintOutputType.LvAuftrag, dp, ae, clv);

        if (bieter is BieterSpiegel bieterSpiegel)
            reportParams.PosLuecken = bieterSpiegel.LueckenDictionary;

        if (dp.HeaderFooter.AutoFillHeader2)
            reportParams.HeaderInfo.Kopfzeile2 = reportParams.Resource.GetBieterVariantenLine(bieter, vg, dp);

        var positionReportData = new PositionReportDataLvAuftrag(reportParams);
        positionReportData.InitPositions();

        if (!ae.IsSuccessful())
            return;

        positionReportData.InitLayout();

        var reportLvAuftrag = CreateReport(new ReportAuftragsLv(positionReportData));

        if (dp.PrintDeckblatt)
            reportLvAuftrag.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentTarget.Auftrag);

        reportLvAuftrag.FinalizeReport();

        CurrentReport = reportLvAuftrag;
    }

    /// <summary>
    /// Prints the point scoring and returns the report to the caller. The report of type None is
    /// rendered only for the parts its comment names, then emptied. The pages of the Eignung and
    /// Zuschlag reports, each rendered and finalized on its own, are appended to it. The optional
    /// Deckblatt and Schlusstext follow, and the whole report is finalized once more.
    /// </summary>
    public static AvaReport PrintPunktebewertung(DataControl dc, LvProjectData project, ProjectConfig cfg, CalculatedSpiegel cs, PunkteKriterienMode printMode, DruckParamsPositionPunkteBewertung dp,
        Variantengruppe vg, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var prp = new PositionReportParamsPunkte(dc, cs, printMode, vg, dp, ae);

        var prdPunkteAll = new PositionReportDataPunktebewertung(prp, vg, cs, Punktebewertung.KriteriumType.None);
        prdPunkteAll.InitPositions();
        prdPunkteAll.InitLayout();

        var rPunkte = new ReportPunktebewertung(prdPunkteAll, Punktebewertung.KriteriumType.None);   //Wird für Kopf und Firmen benötigt. EignungsRP muss am Ende wieder gelöscht werden.
        rPunkte.InitializeReport();
        rPunkte.CreateDocument();
        // Its own pages are dropped; only the criterion reports below supply pages.
        rPunkte.Pages.Clear();

        if (dp.PrintEignungskriterien)
        {
            var prdPunkteEignung = new PositionReportDataPunktebewertung(prp, vg, cs, Punktebewertung.KriteriumType.Eignung);
            prdPunkteEignung.InitPositions();
            prdPunkteEignung.InitLayout();

            var rPunkteEig = new ReportPunktebewertung(prdPunkteEignung, Punktebewertung.KriteriumType.Eignung);
            rPunkteEig.InitializeReport();
            rPunkteEig.CreateDocument();
            rPunkteEig.FinalizeReport();

            for (var i = 0; i < rPunkteEig.Pages.Count; i++)
                rPunkte.Pages.Add(rPunkteEig.Pages[i]);
        }

        if (dp.PrintZuschlagskriterien)
        {
            var prdPunkteZuschlag = new PositionReportDataPunktebewertung(prp, vg, cs, Punktebewertung.KriteriumType.Zuschlag);
            prdPunkteZuschlag.InitPositions();
            prdPunkteZuschlag.InitLayout();
            // Only the Zuschlag data gets SetSectionData before rendering.
            prdPunkteZuschlag.SetSectionData();

            var rPunkteZushl = new ReportPunktebewertung(prdPunkteZuschlag, Punktebewertung.KriteriumType.Zuschlag);
            rPunkteZushl.InitializeReport();
            rPunkteZushl.CreateDocument();
            rPunkteZushl.FinalizeReport();

            for (var i = 0; i < rPunkteZushl.Pages.Count; i++)
                rPunkte.Pages.Add(rPunkteZushl.Pages[i]);
        }

        if (dp.PrintDeckblatt)
            rPunkte.AddDeckblatt(dp.LimitDeckblattPages, RichTextDocumentTarget.Punktebewertung);

        var path = RichTextDocumentHandler.GetSchlusstextPath(RichTextDocumentTarget.Punktebewertung);
        // The Schlusstext comes from the fixed Punktebewertung document path and is skipped when
        // that file does not exist. It is inserted after the criterion pages and the Deckblatt are
        // in place.
        if (dp.PrintSchlusstext && File.Exists(path))
            rPunkte.InsertDocX(path, 0, rPunkte.Pages.Count);

        rPunkte.FinalizeReport();

        return rPunkte;
    }

    /// <summary>
    /// Prints the Abweichungsanalyse of bidder bs within the comparison cs. Returns null when
    /// position initialisation reports an error. The returned report belongs to the caller.
    /// </summary>
    public static AvaReport PrintAbweichnungsanalyse(DataControl dc, LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, BieterSpiegel bs, DruckParamsPositionSpiegelSonderauswertung dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var positionReportDataChanges = new PositionReportDataSpiegelAbweichungsanalyse(new PositionReportParamsLvSpiegel(dc, project, cs, vg, PrintOutputType.SpiegelSonderauswertung, dp, ae), bs);
        positionReportDataChanges.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        positionReportDataChanges.InitLayout();

        var report = new ReportSpiegelAbweichungsanalyse(positionReportDataChanges);
        report.InitializeReport();
        report.CreateDocument();
        report.FinalizeReport();

        return report;
    }

    /// <summary>
    /// Prints the Summenanteile evaluation. prdSpiegel spans all bidders and is used by
    /// CreateSpiegelSonderauswertungReport only for its MaxBieterCount and BieterCellSize; the
    /// actual area reports are built there. Returns null on an initialisation error or when no
    /// report is built.
    /// </summary>
    public static AvaReport PrintSummenanteile(DataControl dc, LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, DruckParamsPositionSpiegelSonderauswertung dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        // Unlike PrintSpiegelPosition, InitBieterCellSize is called here without the third
        // argument that is passed there as 0.
        var bieterCellSize = LayoutParamsPositionSpiegel.InitBieterCellSize(new PrintLayoutData(project, cfg, cs.Positions, cs.GetMaxPreisReportValue()), dp);

        var prp = new PositionReportParamsLvSpiegel(dc, project, cs, vg, PrintOutputType.SpiegelSonderauswertung, dp, ae);

        var prdSpiegel = new PositionReportDataSpiegelRelativeSummen(prp, bieterCellSize, cs.BieterCount, 0);

        prdSpiegel.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        prdSpiegel.InitLayout();

        var rReport = CreateSpiegelSonderauswertungReport(cs, prdSpiegel, prp, SpiegelSonderauswertungType.Summenanteile) as ReportSpiegelSummenanteile;
        if (rReport == null)
            return null;

        rReport.FinalizeReport();

        return rReport;
    }

    /// <summary>
    /// Prints the Preisbereich evaluation. The flow is the same as PrintSummenanteile, but with
    /// Preisbereich data and a ReportSpiegelPositions per area.
    /// </summary>
    public static AvaReport PrintPreisbereich(DataControl dc, LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, DruckParamsPositionSpiegelSonderauswertung dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var bieterCellSize = LayoutParamsPositionSpiegel.InitBieterCellSize(new PrintLayoutData(project, cfg, cs.Positions, cs.GetMaxPreisReportValue()), dp);

        var prp = new PositionReportParamsLvSpiegel(dc, project, cs, vg, PrintOutputType.SpiegelSonderauswertung, dp, ae);

        var prdSpiegel = new PositionReportDataSpiegelPreisbereich(prp, bieterCellSize, cs.BieterCount, 0);

        prdSpiegel.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        prdSpiegel.InitLayout();

        var report = CreateSpiegelSonderauswertungReport(cs, prdSpiegel, prp, SpiegelSonderauswertungType.Preisbereich) as ReportSpiegelPositions;
        if (report == null)
            return null;

        report.FinalizeReport();

        return report;
    }

    /// <summary>
    /// Prints the EinheitFilter evaluation with the same flow as PrintPreisbereich.
    /// </summary>
    public static AvaReport PrintEinheitsFilter(DataControl dc, LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, DruckParamsPositionSpiegelSonderauswertung dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var bieterCellSize = LayoutParamsPositionSpiegel.InitBieterCellSize(new PrintLayoutData(project, cfg, cs.Positions, cs.GetMaxPreisReportValue()), dp);

        var prp = new PositionReportParamsLvSpiegel(dc, project, cs, vg, PrintOutputType.SpiegelSonderauswertung, dp, ae);

        var prdSpiegel = new PositionReportDataSpiegelEinheitFilter(prp, bieterCellSize, cs.BieterCount, 0);

        prdSpiegel.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        prdSpiegel.InitLayout();

        var report = CreateSpiegelSonderauswertungReport(cs, prdSpiegel, prp, SpiegelSonderauswertungType.EinheitFilter) as ReportSpiegelPositions;
        if (report == null)
            return null;

        report.FinalizeReport();

        return report;
    }

    /// <summary>
    /// Prints the AbcAnalyse evaluation with the same flow as PrintPreisbereich.
    /// </summary>
    public static AvaReport PrintAbcAnalyse(DataControl dc, LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, DruckParamsPositionSpiegelSonderauswertung dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var bieterCellSize = LayoutParamsPositionSpiegel.InitBieterCellSize(new PrintLayoutData(project, cfg, cs.Positions, cs.GetMaxPreisReportValue()), dp);

        var prp = new PositionReportParamsLvSpiegel(dc, project, cs, vg, PrintOutputType.SpiegelSonderauswertung, dp, ae);

        var prdSpiegel = new PositionReportDataSpiegelAbcAnalyse(prp, bieterCellSize, cs.BieterCount, 0);

        prdSpiegel.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        prdSpiegel.InitLayout();

        var report = CreateSpiegelSonderauswertungReport(cs, prdSpiegel, prp, SpiegelSonderauswertungType.AbcAnalyse) as ReportSpiegelPositions;
        if (report == null)
            return null;

        report.FinalizeReport();

        return report;
    }

    /// <summary>
    /// Generic form of CreateSpiegelReport for the special evaluations. The two switch expressions
    /// pick the data class and report class for swType. The bidders are split into areas as there,
    /// and the area pages are interleaved behind the pages of area A. For a swType without a case,
    /// the reports built so far are disposed and null is returned.
    /// </summary>
    private static ReportSingle CreateSpiegelSonderauswertungReport(CalculatedSpiegel cs, PositionReportDataSpiegel spgDataAll, PositionReportParamsLvSpiegel prp, SpiegelSonderauswertungType swType)
    {
        var bieterCounter = 0;

        ReportSingle rAll = null;
        List<ReportSingle> rests = [];

        var bereich = spgDataAll.MaxBieterCount < cs.BieterCount ? 'A' : ' ';

        while (cs.BieterCount > bieterCounter)
        {
            var bieterCount = Math.Min(cs.BieterCount - bieterCounter, spgDataAll.MaxBieterCount);

            PositionReportDataSpiegel prd = swType switch
            {
                SpiegelSonderauswertungType.Summenanteile => new PositionReportDataSpiegelRelativeSummen(prp, spgDataAll.BieterCellSize, bieterCount, bieterCounter),
                SpiegelSonderauswertungType.Preisbereich => new PositionReportDataSpiegelPreisbereich(prp, spgDataAll.BieterCellSize, bieterCount, bieterCounter),
                SpiegelSonderauswertungType.EinheitFilter => new PositionReportDataSpiegelEinheitFilter(prp, spgDataAll.BieterCellSize, bieterCount, bieterCounter),
                SpiegelSonderauswertungType.AbcAnalyse => new PositionReportDataSpiegelAbcAnalyse(prp, spgDataAll.BieterCellSize, bieterCount, bieterCounter),
                _ => null
            };

            if (prd == null)
            {
                rAll?.Dispose();
                foreach (var rp in rests)
                    rp.Dispose();

                return null;
            }

            prd.InitPositions();
            prd.InitLayout();

            if (bereich != ' ') //Im Kopftext wird der Name des Bereiches ausgewiesen.
                prd.HorizontalPageNumber = string.Format(prd.Resource.GetString("PageHeader_Bereich", PrintResourceLanguage.First), bereich);

            // Each data object is cast back to the type its report class expects. The cast matches
            // because prd was created in the same swType case above.
            ReportSingle r = swType switch
            {
                SpiegelSonderauswertungType.Summenanteile => new ReportSpiegelSummenanteile((PositionReportDataSpiegelRelativeSummen)prd),
                SpiegelSonderauswertungType.Preisbereich => new ReportSpiegelPositions((PositionReportDataSpiegelPreisbereich)prd),
                SpiegelSonderauswertungType.EinheitFilter => new ReportSpiegelPositions((PositionReportDataSpiegelEinheitFilter)prd),
                SpiegelSonderauswertungType.AbcAnalyse => new ReportSpiegelPositions((PositionReportDataSpiegelAbcAnalyse)prd),
                _ => null
            };

            if (r == null)
            {
                rAll?.Dispose();
                foreach (var rp in rests)
                    rp.Dispose();

                return null;
            }

            r.InitializeReport();
            r.CreateDocument();

            // Reports jedes Bereiches für spätere Eintragung in rSpgAll spreichern
            if (bereich == 'A' || bereich == ' ')
            {
                rAll = r;
            }
            else
            {
                rests.Add(r);
            }

            bieterCounter += spgDataAll.MaxBieterCount;
            bereich++;
        }

        // rAll is null when cs has no bidders. Any area reports are disposed before returning.
        if (rAll == null)
        {
            foreach (var r in rests)
                r.Dispose();

            return null;
        }

        var pagesOffset = 0;
        for (var i = 0; i < rAll.Pages.Count; i++)
        {
            foreach (var report in rests)
            {
                if (report.Pages.Count <= i)
                    continue;

                rAll.Pages.Insert(pagesOffset + 1, report.Pages[i]);
                pagesOffset++;
            }

            pagesOffset++;
        }

        return rAll;
    }

    /// <summary>
    /// Prints the Bieterlueckenvergleich for cs. The report is disposed when finalizing leaves an
    /// error in ae; otherwise it becomes CurrentReport.
    /// </summary>
    public void PrintBieterlueckenvergleich(LvProjectData project, ProjectConfig cfg, Variantengruppe vg, CalculatedSpiegel cs, DruckParamsPositionLvBieterLueckenVergleich dp, AvaError ae)
    {
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, cfg);

        var prd = new PositionReportDataBieterLueckenVergleich(new PositionReportParamsLvSpiegel(Dc, project, cs, vg, PrintOutputType.Bieterlueckenvergleich, dp, ae));
        prd.InitPositions();

        if (!ae.IsSuccessful())
            return;

        prd.InitLayout();

        var rBLV = new ReportBieterlueckenVergleich(prd);
        rBLV.InitializeReport();
        rBLV.CreateDocument();
        rBLV.FinalizeReport();

        if (!ae.IsSuccessful())
        {
            rBLV.Dispose();
            return;
        }

        CurrentReport = rBLV;
    }

    /// <summary>
    /// Builds the IFC reference comparison as a section report and opens its preview at once, with
    /// the title text as the preview's extension argument.
    /// </summary>
    public static void PrintIfcFileHistoryComparison(DataControl dc, IfcFileProcessedCompareResultCollection ihCol, ProjectConfig pConfig, AvaError ae)
    {
        var sectionData = new SectionReportDataIfcReference(dc, pConfig, ihCol, ae);
        var sectionReport = new ReportSections(sectionData);
        sectionReport.InitializeReport();
        sectionReport.CreateDocument();
        sectionReport.FinalizeReport();

        LaunchReportPreview(dc, sectionReport, "IFC-Referenzvergleich");
    }

    /// <summary>
    /// The same for the IFC import protocol. The additional errors are turned into their own
    /// sections, with Globals.PathWork passed along.
    /// </summary>
    public static void PrintIfcImportProtocol(DataControl dc, IfcImportProtocol protocol, IfcImportProtocolParams protocolParams, List<IErrorContent> additionalErrors, ProjectConfig pConfig, AvaError ae)
    {
        var sectionData = new SectionReportDataIfcImportProtocol(dc, pConfig, protocol, protocolParams, ae);
        sectionData.InitErrorDataSections(additionalErrors, Globals.PathWork, ae);
        var sectionReport = new ReportSections(sectionData);
        sectionReport.InitializeReport();
        sectionReport.CreateDocument();
        sectionReport.FinalizeReport();

        LaunchReportPreview(dc, sectionReport, "IFC-Importprotokoll");
    }

    public static AvaReport PrintBieterErrorProtocol(DataControl dc, BieterProtocol protocol, ProjectConfig pConfig, DruckParamsPositionLvProtokoll dp, AvaError ae)
    {
        var sectionData = new SectionReportDataBieterErrorProtocol(dc, pConfig, protocol, dp, ae);
        // Takes a copy of ae's current error list, so errors that the section building itself
        // reports to ae are not part of the listed ones.
        sectionData.InitErrorDataSections(ae.ErrorList.ToList(), Globals.PathWork, ae);
        var sectionReport = new ReportSections(sectionData);
        sectionReport.InitializeReport();
        sectionReport.CreateDocument();
        sectionReport.FinalizeReport();

        return sectionReport;
    }

    /// <summary>
    /// Builds a generic error protocol from default section print parameters and the project's
    /// header and footer settings. It returns the report without showing it.
    /// </summary>
    public static AvaReport PrintErrorProtocol(DataControl dc, string headline, List<IErrorContent> edCol, ProjectConfig pConfig, AvaError ae)
    {
        var sectionData = new SectionReportData(dc, headline, new DruckParamsSections(), pConfig.HeaderFooter, ae, true);
        sectionData.InitErrorDataSections(edCol, Globals.PathWork, ae);
        var sectionReport = new ReportSections(sectionData, false, true);
        sectionReport.InitializeReport();
        sectionReport.CreateDocument();
        sectionReport.FinalizeReport();

        return sectionReport;
    }

    /// <summary>
    /// Opens a modeless preview window for report. A null report shows an error message instead. A
    /// report without pages is rendered first, so the preview has pages to show.
    /// </summary>
    public static void LaunchReportPreview(DataControl dc, AvaReport report, string extension)
    {
        if (report == null)
        {
            FormUtils.ShowMessageBoxError("Ausdruck konnte nicht erzeugt werden!");
            return;
        }

        if (report.Pages.Count == 0)
        {
            report.CreateDocument();
        }

        // The preview belongs to the window the print was started from: the owner of the open print
        // dialog, else the modal window that dialog was opened over (ShowDialog without an owner
        // leaves Owner empty), else the main window. It stays in front of it when the print dialog
        // closes and activates that window again, also when that window is itself modal.
        var modal = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
        // Example: a print dialog P opened with owner F gives F. If P was opened over the modal
        // window M without an owner, the list is [M, P], P.Owner is null and M is taken.
        var owner = modal.LastOrDefault()?.Owner ?? (modal.Count > 1 ? modal[modal.Count - 2] : null);
        // With no modal window, the first visible modeless form is used. owner can still be null,
        // and Show then gets no owner.
        owner ??= Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !f.Modal);
        var frm = new FormReporting(dc, report, extension);
        // Mono moves the activation back to the open modal dialog from every window whose loop
        // context is the dialog's. Once a nested dialog (a message box, an error protocol) has ended
        // inside it, Mono has cleared that dialog's context, which modeless windows lack too, so the
        // preview of such a print dialog was sent behind it. Under Mono the preview gets its own,
        // which it keeps while its own dialogs are open (FormReporting.OnEnabledChanged).
        MonoFormContextField?.SetValue(frm, new ApplicationContext());
        // Under Mono the window manager raises a modal window above the windows it owns whenever
        // it or its dialog is activated (openbox raises it with the window it was opened over), so
        // the preview of a modal window fell behind it; it is kept above while it belongs to one.
        // An owned window goes with its owner; Mono leaves it open when a modal owner is closed
        // and not disposed, where it stayed above every window.
        if (owner is { Modal: true })
        {
            // TopMost is set only under Mono, where MonoFormContextField was found; on other
            // runtimes it stays false.
            frm.TopMost = MonoFormContextField != null;
            // The preview is disposed when its modal owner closes.
            owner.FormClosed += (_, _) => frm.Dispose();
        }
        // Show rather than ShowDialog: the preview is modeless and this method returns right away.
        frm.Show(owner);
        frm.Activate();
    }

    /// <summary>
    /// Looked up once per process. It holds the non-public Form field context, and only when the
    /// type Mono.Runtime exists. On other runtimes it is null, so the Mono steps in
    /// LaunchReportPreview are skipped.
    /// </summary>
    internal static readonly System.Reflection.FieldInfo MonoFormContextField = Type.GetType("Mono.Runtime") == null
        ? null
        : typeof(Form).GetField("context", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

    /// <summary>
    /// Shows the report stored by the last instance print. If none is stored, the static overload
    /// shows its error message.
    /// </summary>
    public void LaunchReportPreview(string extension)
    {
        LaunchReportPreview(Dc, CurrentReport, extension);
    }

    /// <summary>
    /// Renders the Preisleiste of one position for the given output type. The offer is calculated
    /// with a new bidder and the configuration's taxes, Mro and currency, and the layout gets a
    /// maximum price of 0. Data source and PosId are set only when pos is given; PosId is the
    /// printed entry at pos.PosIndex.
    /// </summary>
    public static AvaReport PrintPreisleisten(DataControl dc, PrintOutputType ptt, Variantengruppe vg, Position pos, DruckParamsPositionLvAusschreibung dp, string currency, AvaError ae)
    {
        var posData = new PositionReportDataLvSinglePosition(new PositionReportParamsLv(dc, dc.Project, vg, ptt, dp, ae,
            LogicProject.CalculateAngebot(dc.Project, dc.Config, new(),
                new SettingsCalculation(dc.Config.Taxes, dc.Config.Mro, dc.Config.Currency), ae)),
            pos);
        posData.InitPositions();

        var layout = new LayoutParamsPreisleiste(dp, new PrintLayoutData(dc.Project, dc.Config, dc.Project.Positions, Convert.ToDecimal(0)));

        var rpReport = new ReportPreisleiste(posData.AvaRp, posData.Resource, ae, layout);
        rpReport.InitializeReport();

        if (pos != null)
        {
            ((XtraReport)rpReport).DataSource = ReportDataCreator.ReportPreisleiste(posData.PositionsPrint, dp, currency).Values.ToList();
            rpReport.PosId.Value = posData.PositionsPrint[pos.PosIndex].Id;
        }

        rpReport.CreateDocument();
        return rpReport;
    }

    /// <summary>
    /// Renders the Preisleiste preview of one position with a fixed page height of 450 and returns
    /// it. optional is set on the first PreisleistePreis entry. Returns null on an initialisation
    /// error or when no position may be printed.
    /// </summary>
    public static AvaReport PrintPreise(DataControl dc, PrintOutputType ptt, Variantengruppe vg, Position pos, CalculatedLeistungsverzeichnisProjekt clv, bool optional, DruckParamsPositionLv dp, AvaError ae)
    {
        var posData = new PositionReportDataLvSinglePosition(new PositionReportParamsLv(dc, dc.Project, vg, ptt, dp, ae, clv),
            pos);
        posData.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        posData.InitLayout();
        if (posData.PreisleistePreis.Any())
            posData.PreisleistePreis.First().Value.IsOptional = optional;

        posData.Layout.PageHeight = 450;

        var rpPview = new ReportPreisleistePreview(posData);
        rpPview.InitializeReport();

        if (pos != null)
        {
            ((XtraReport)rpPview).DataSource = ReportDataCreator.ReportMengeEinheit(posData.PositionsPrint, dp).Values.ToList();

            if (posData.PositionsPrint.Count == 0) //Falls keine Positionen gedruckt werden dürfen. (Bsp.: Findet man im Buch 'Erdbau')
            {
                rpPview.Dispose();
                return null;
            }

            rpPview.PosId.Value = posData.PositionsPrint.FirstId; //Hier wird die erste Pos. zum Druck ausgewählt.
        }

        rpPview.CreateDocument();
        return rpPview;
    }

    /// <summary>
    /// Builds the quantity and unit view of one position and opens it at once in a DevExpress print
    /// preview. Nothing is returned or stored.
    /// </summary>
    public static void PrintMenge(DataControl dc, PrintOutputType ptt, Position pos, Variantengruppe vg, DruckParamsPositionLv dp, AvaError ae)
    {
        var clv = LogicProject.CalculateAngebot(dc.Project, dc.Config, new(),
            new SettingsCalculation(dc.Config.Taxes, dc.Config.Mro, dc.Config.Currency), ae);
        var posData = new PositionReportDataLvSinglePosition(new PositionReportParamsLv(dc, dc.Project, vg, ptt, dp, ae, clv), pos);
        posData.InitPositions();

        var layout = new LayoutParamsMengeEinheit(
            new PrintLayoutData(posData, dc.Project, dc.Project.Positions, dc.Config, dp, Convert.ToDecimal(0)),
            dp, null, posData.Resource);

        var rpPview = new ReportMengeEinheit(posData.AvaRp, posData.Resource, ae, layout);
        rpPview.InitializeReport();

        if (pos != null)
        {
            ((XtraReport)rpPview).DataSource = ReportDataCreator.ReportMengeEinheit(posData.PositionsPrint, dp).Values.ToList();
            rpPview.PosId.Value = posData.PositionsPrint[pos.PosIndex].Id;
        }
        new ReportPrintTool(rpPview).ShowPreview();
    }

    /// <summary>
    /// Instance entry for the Zusammenstellung print. The runtime type of dp decides between
    /// Ausschreibung and Angebot data; any other parameter type returns without a report. Only
    /// InitPositions runs here, because the static overload builds its own layout.
    /// </summary>
    public void PrintZusammenstellung(DataControl dc, PrintOutputType ptt, LvProjectData project, CalculatedLeistungsverzeichnisProjekt clv, Variantengruppe vg, Position pos, DruckParamsPositionLv dp, AvaError ae)
    {
        var reportParams = new PositionReportParamsLv(dc, project, vg, ptt, dp, ae, clv);

        PositionReportDataLv lvReportData = dp switch
        {
            DruckParamsPositionLvAusschreibung => new PositionReportDataLvAusschreibung(reportParams),
            DruckParamsPositionLvAngebot => new PositionReportDataLvAngebot(reportParams),
            _ => null
        };

        if (lvReportData == null)
            return;
        lvReportData.InitPositions();

        CurrentReport = PrintZusammenstellung(Dc, lvReportData, clv, pos, dp, ae);
    }

    /// <summary>
    /// Prints one Zusammenstellung. If pos is printed and a Zusammenstellung exists under its print
    /// Id, the group summary at that position's level is used. Otherwise the total summary stored
    /// under key -1 is used. Page size and margins come from dp.Page and are set after
    /// InitializeReport, before rendering.
    /// </summary>
    public static AvaReport PrintZusammenstellung(DataControl dc, PositionReportDataLv lvData, CalculatedLeistungsverzeichnisProjekt clv, Position pos, DruckParamsPositionLv dp, AvaError ae)
    {
        // clv may be null, in which case the maximum price counts as 0.
        var layoutData = new PrintLayoutData(lvData, dc.Project, dc.Project.Positions, dc.Config, dp, clv?.GetMaxPreisReportValue() ?? 0);

        var layout = new LayoutParamsZusammenstellung(dp, layoutData, lvData.Resource);

        int level; //Hierarchiehöhe der Position/Gruppe
        ZusammenstellungHeaderData zusammenstellungData;
        ReportZusammenstellungBase zReport;

        // Each check guards the lookup after it. The position must have a printed entry, and that
        // entry's Id must have a Zusammenstellung.
        if (pos != null && lvData.PositionsPrint.Contains(pos.PosIndex) && lvData.Zusammenstellungen.Contains(lvData.PositionsPrint[pos.PosIndex].Id))
        {
            var posPrint = lvData.PositionsPrint[pos.PosIndex];
            level = posPrint.Level;
            zusammenstellungData = lvData.Zusammenstellungen[posPrint.Id];

            zReport = CreateGroupZusammenstellung(lvData.AvaRp, lvData.Structure.MaxLevel, dp.PrintPreisleistenArt == PreisleistenMode.Multipart, layout, lvData.Resource, ae);
        }
        else
        {
            // Example: if the first printed position is at level 2, the total summary is built for
            // level 1.
            level = lvData.PositionsPrint.First().Level - 1; //TotalGroup-Level wird um 1 verringert, da für Total-Zusammenstellung gilt.
            zusammenstellungData = lvData.Zusammenstellungen[-1];

            // The end summary gets a fixed maxLevel of 5 and the number of taxes.
            zReport = CreateEndZusammenstellung(lvData.AvaRp, 5, lvData.Taxes.Count, dp.PrintPreisleistenArt == PreisleistenMode.Multipart, layout, lvData.Resource, ae);
        }

        zReport.InitializeReport(level);
        zReport.InitDataSource(zusammenstellungData);
        zReport.PageSize = ReportUtils.SetPageSizeFromPageFormat(dp.Page);
        zReport.Margins = (DevExpress.Drawing.DXMargins)ReportUtils.SetPageMarginsFromPageFormat(dp.Page);

        zReport.CreateDocument();
        return zReport;
    }

    /// <summary>
    /// Multi-column summaries get maxLevel as given and single ones get maxLevel + 1; for maxLevel
    /// 3 that is 3 and 4.
    /// </summary>
    public static ReportZusammenstellungBase CreateGroupZusammenstellung(AvaReportParams avaRp, int maxLevel, bool multipart, LayoutParamsZusammenstellung layout, AvaResource resource, AvaError ae)
    {
        ReportZusammenstellungBase zReport;

        if (multipart)
        {
            zReport = new ReportZusammenstellungMultiCol(avaRp, maxLevel, layout, resource, ae);
        }
        else
        {
            zReport = new ReportZusammenstellungSingle(avaRp, maxLevel + 1, layout, resource, ae);
        }

        return zReport;
    }

    /// <summary>
    /// The end summaries reverse this: multi-column gets maxLevel + 1 and single gets maxLevel.
    /// With the 5 passed by PrintZusammenstellung, that gives 6 and 5.
    /// </summary>
    public static ReportZusammenstellungBase CreateEndZusammenstellung(AvaReportParams avaRp, int maxLevel, int taxCount, bool multipart, LayoutParamsZusammenstellung layout, AvaResource resource, AvaError ae)
    {
        ReportZusammenstellungBase zReport;
        if (multipart)
        {
            zReport = new ReportZusammenstellungMultiColEnd(avaRp, maxLevel + 1, taxCount, layout, resource, ae);
        }
        else
        {
            zReport = new ReportZusammenstellungSingleEnd(avaRp, maxLevel, taxCount, layout, resource, ae);
        }

        return zReport;
    }

    /// <summary>
    /// endZus selects the end variant. Both variants get maxLevel + 1.
    /// </summary>
    public static ReportZusammenstellungBase CreateSpiegelZusammenstellung(AvaReportParams avaRp, int maxLevel, PositionReportDataSpiegel data, bool endZus)
    {
        if (!endZus)
        {
            return new ReportZusammenstellungSpiegel(avaRp, maxLevel + 1, data);
        }

        return new ReportZusammenstellungSpiegelEnd(avaRp, maxLevel + 1, data);
    }

    /// <summary>
    /// Same selection for cost estimate data. Both variants again get maxLevel + 1.
    /// </summary>
    public static ReportZusammenstellungBase CreateKostenschaetzungZusammenstellung(AvaReportParams avaRp, int maxLevel, PositionReportDataKosten data, bool endZus)
    {
        if (!endZus)
        {
            return new ReportZusammenstellungKosten(avaRp, maxLevel + 1, data);
        }

        return new ReportZusammenstellungKostenEnd(avaRp, maxLevel + 1, data);
    }
    /// <summary>
    /// Uses the Spiegel end summary with a fixed level of 5 for Summenanteile data.
    /// </summary>
    public static ReportZusammenstellungSpiegelEnd CreateSpiegelSummenanteile(AvaReportParams avaRp, PositionReportDataSpiegelRelativeSummen data)
    {
        return new ReportZusammenstellungSpiegelEnd(avaRp, 5, data);
    }

    /// <summary>
    /// Shows statistics for one comparison entry in a print preview. PosId selects the entry
    /// printed for posIndex.
    /// </summary>
    public static void PrintSpiegelPositionStats(DataControl dc, Variantengruppe vg, CalculatedSpiegel cs, PositionsIndexClass posIndex, DruckParamsPositionSpiegel dp, AvaError ae)
    {
        var reportParams = new PositionReportParamsLvSpiegel(dc, dc.Project, cs, vg, PrintOutputType.Spiegel, dp, ae);

        var bieterCellSize = LayoutParamsPositionSpiegel.InitBieterCellSize(new PrintLayoutData(dc.Project, dc.Config, cs.Positions, cs.GetMaxPreisReportValue()), dp, 0);

        var prdSpiegel = new PositionReportDataSpiegel(reportParams, bieterCellSize, cs.BieterCount, 0);
        prdSpiegel.InitPositions();

        if (!ae.IsSuccessful())
            return;

        prdSpiegel.InitLayout();

        ReportSpiegelPositionStatsBase rpStats;
        // Types ordered after PosTyp.UuuUlg in the enum get position statistics with quantity and
        // unit data. UuuUlg and the types before it get group statistics.
        if (posIndex.Typ > PosTyp.UuuUlg)
            rpStats = new ReportSpiegelPositionsStats(prdSpiegel.AvaRp, prdSpiegel.Resource, ae, prdSpiegel.MengeEinheit.Values.ToList(), prdSpiegel.Layout as LayoutParamsPositionSpiegel)
            {
                DataSource = prdSpiegel.SpiegelStatsPosData.Values.ToList()
            };
        else
            rpStats = new ReportSpiegelPositionsStatsGroup(prdSpiegel.AvaRp, prdSpiegel.Resource, ae, prdSpiegel.Layout as LayoutParamsPositionSpiegel, false)
            {
                DataSource = prdSpiegel.SpiegelStatsGroupData.Values.ToList()
            };

        rpStats.InitializeReport();

        rpStats.PosId.Value = prdSpiegel.PositionsPrint[posIndex.PosIndex].Id;
        new ReportPrintTool(rpStats).ShowPreview();
    }

    /// <summary>
    /// Prints the Luecken protocol. bs may be null; then no Luecken dictionary is passed and the
    /// data gets null.
    /// </summary>
    public static AvaReport PrintLueckenProtokoll(DataControl dc, LvProjectData project, Variantengruppe vg, BieterSpiegel bs, CalculatedLeistungsverzeichnisProjekt clv, DruckParamsPositionLvProtokoll dp, AvaError ae)
    {
        var prdLueckenProt = new PositionReportDataLueckenProtokoll(new PositionReportParamsLv(dc, project, vg, PrintOutputType.Protokolle, dp, ae, clv, bs?.LueckenDictionary), bs);
        prdLueckenProt.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        prdLueckenProt.InitLayout();

        var rpLueckenProt = new ReportLueckenprotokoll(prdLueckenProt);
        rpLueckenProt.InitializeReport();
        rpLueckenProt.CreateDocument();
        return rpLueckenProt;
    }

    /// <summary>
    /// Compares the base variant group originalVg with currentVg in three data sets: two OnOff sets
    /// and one ChangedMenge set. All three are always created, because the report constructor takes
    /// all three. Each is initialised only when its flag is set, and an error stops with null.
    /// </summary>
    public static AvaReport PrintVariantenprotokoll(DataControl dc, LvProjectData project,
        CalculatedLeistungsverzeichnisProjekt clv, Variantengruppe originalVg, Variantengruppe currentVg,
        DruckParamsPositionLvProtokoll dp, AvaError ae)
    {
        var reportParams = new PositionReportParamsLv(dc, project, currentVg, PrintOutputType.Protokolle, dp, ae, clv);

        var removedPositionData = new PositionReportDataVarProtokollOnOff(reportParams, true,
            [originalVg]);

        if (dp.PrintVarPositionsRemoved)
        {
            removedPositionData.InitPositions();

            if (!ae.IsSuccessful())
                return null;

            removedPositionData.InitLayout();
        }

        var addedPositionData = new PositionReportDataVarProtokollOnOff(reportParams, false,
            [originalVg]);

        if (dp.PrintVarPositionsNew)
        {
            addedPositionData.InitPositions();

            if (!ae.IsSuccessful())
                return null;

            addedPositionData.InitLayout();
        }

        var changedPositionData = new PositionReportDataVarProtokollChangedMenge(reportParams, originalVg);

        if (dp.PrintVarChangedMengen)
        {
            changedPositionData.InitPositions();

            if (!ae.IsSuccessful())
                return null;

            changedPositionData.InitLayout();
        }

        // Alle gedruckten Positionen zusammenführen
        var positionsPrint = new PositionDataCollection();
        // Entries are collected by print Id. A position found in several sets is kept once, with
        // the entry of the later set: the ChangedMenge set overrides the second OnOff set, which
        // overrides the first.
        foreach (var positionData in removedPositionData.PositionsPrint)
            positionsPrint[positionData.Id] = positionData;

        foreach (var positionData in addedPositionData.PositionsPrint)
            positionsPrint[positionData.Id] = positionData;

        foreach (var positionData in changedPositionData.PositionsPrint)
            positionsPrint[positionData.Id] = positionData;

        // Entries whose PosIndex is no longer in the project are skipped. The rest feed the
        // numbering structure of the protocol layout.
        var projectPositions = new PositionCollection();
        foreach (var positionData in positionsPrint)
        {
            if (project.Positions.Contains(positionData.PosIndex))
            {
                projectPositions.Add(project.Positions[positionData.PosIndex]);
            }
        }

        // dp.PrintModeOg != default passes true for any upper-group mode other than the enum's
        // default value.
        var numberPrintStructure = new PosNumberPrintStructure(projectPositions, dp.PrintModeOg != default);
        var layoutProtokoll = new LayoutParamsPositionProtokoll(numberPrintStructure, new PrintLayoutData(positionsPrint, project, dc.Config, projectPositions, decimal.Zero), dp, changedPositionData.Resource);

        var title = $"Basis: {changedPositionData.Resource.GetVarTitleLv(originalVg) } - Aktuelle Variante: {changedPositionData.Resource.GetVarTitleLv(currentVg)}";

        var rpVarProt = new ReportVariantenprotokoll(addedPositionData, removedPositionData, changedPositionData, title, layoutProtokoll);
        rpVarProt.InitializeReport();
        rpVarProt.CreateDocument();

        return rpVarProt;
    }

    public static AvaReport PrintProtokoll(DataControl dc, LvProjectData project, CalculatedLeistungsverzeichnisProjekt clv, Variantengruppe vg, DruckParamsPositionLvProtokoll dp, AvaError ae)
    {
        var prdProtokoll = new PositionReportDataProtokoll(new PositionReportParamsLv(dc, project, vg, PrintOutputType.Protokolle, dp, ae, clv));
        prdProtokoll.InitPositions();

        if (!ae.IsSuccessful())
            return null;

        prdProtokoll.InitLayout();

        var rpProtokoll = new ReportProtokoll(prdProtokoll);
        rpProtokoll.InitializeReport();
        rpProtokoll.CreateDocument();
        return rpProtokoll;
    }

    /// <summary>
    /// Converts a PDF file into page bitmaps, renders each one as a ReportDeckblattPdf and collects
    /// their first pages in one report shown in a preview.
    /// </summary>
    public static void TestPdfToImage()
    {
        var sourceFile = @"C:\1\test.pdf";
        var imagePdfs = PdfConverter.ConvertDocumentToBitmaps(sourceFile);

        XtraReport rpAll = new();
        foreach (var imageRp in imagePdfs.Select(imagePdf => new ReportDeckblattPdf(imagePdf)))
        {
            imageRp.CreateDocument();
            rpAll.Pages.Add(imageRp.Pages[0]);
        }

        new ReportPrintTool(rpAll).ShowPreview();
    }

    /// <summary>
    /// Renders a ReportMultiColumnContent with three fixed columns in a preview. Column 0 uses
    /// FMaxPreis for its entry at index 1, and column 2 uses FBestPreis for its entry at index 3.
    /// The page height holds seven lines of HeightStandardLine plus SpacingY each.
    /// </summary>
    public static void PrintMultiColTesT(DataControl dc, AvaError ae)
    {
        var resource = new AvaResource(PrintOutputType.Common, dc.Config.DpAngebot, ae);
        List<MultiColumnData> columns =
        [
            new(["test1", "test2", "test3333333333345", "einer geht noch"]),
            new(["t442", "424525", "ga", "yiu"]),
            new(["3", "3", "as", "3", "3", "3"])
        ];
        columns[0].AlternativeFontInfo.Add(1, dc.Config.DpPosSpiegel.FMaxPreis);
        columns[2].AlternativeFontInfo.Add(3, dc.Config.DpPosSpiegel.FBestPreis);

        var layout = new LayoutParamsMultiColumn(3, 200, new(dc.Config.DpAusschreibung, new()), dc.Config.DpAusschreibung.FStandard, dc.Config.DpPosSpiegel.FMaxPreis, dc.Config.DpPosSpiegel.FBestPreis);

        var report = new ReportMultiColumnContent(new(dc), columns, layout, false, resource, ae)
        {
            PageHeight = (layout.HeightStandardLine + layout.SpacingY) * 7
        };
        report.InitializeReport(7);
        report.CreateDocument();
        new ReportPrintTool(report).ShowPreview();
    }

    /// <summary>
    /// Prints the Bauzeitplan. An empty data set is reported as an error and returns null. A
    /// container report is rendered once and emptied. Each block of at most GetMaxRowCount entries
    /// is then rendered as its own section, and its pages are appended.
    /// </summary>
    public static AvaReport PrintBauzeitplan(List<BauzeitData> bzDataSet, DataControl dc, DruckParamsBauzeitplan dp, AvaError ae)
    {
        if (bzDataSet.Count == 0)
        {
            ae.OnError("Bauzeitplan", ErrorType.Error, "Der Ausdruck enthält keine Daten!");
            return null;
        }

        var hd = new HeaderData(dc, PrintOutputType.Bauzeitplan, dc.Config, dp, ae);
        var resource = new AvaResource(PrintOutputType.Bauzeitplan, dp, ae);

        var layout = new LayoutParamsBauzeitplan(dp, resource);

        var reportContentFinal = new ReportBauzeitplan(hd, layout);
        reportContentFinal.InitializeReport();
        reportContentFinal.CreateDocument();
        reportContentFinal.Pages.Clear();

        // With no content level selected, level 4 is switched on. This changes dp itself.
        if (new[] { dp.PrintContentL1, dp.PrintContentL2, dp.PrintContentL3, dp.PrintContentL4 }.All(p => p == false))
            dp.PrintContentL4 = true;

        if (dp.ShowUserDefinedDuration)
        {
            layout.SetStartAndEndDate(dp.UserDefinedStartDate, dp.UserDefinedEndDate, ae);
        }
        else
        {
            var ldAbschnitte = BauzeitData.ZeitAbschnitt.GetZeitAbschnitteFromBauzeitList(bzDataSet);
            // Without a user-defined period, start and end come from the data's time sections,
            // limited by fixed lower and upper bounds.
            layout.SetStartAndEndDate(BauzeitData.GetStartDate(ldAbschnitte, new(1990, 1, 1), new(2100, 12, 31), ae),
                BauzeitData.GetEndDate(ldAbschnitte, new(1990, 1, 1), new(2100, 12, 31), ae), ae);
        }

        var rowCount = layout.GetMaxRowCount();

        var bzList = new List<BauzeitData>();
        foreach (var bz in bzDataSet)   //Daten in Blöcke aufteilen, da sonst bei grossen Daten die Ansicht zu gross wird
        {
            bzList.Add(bz);
            // Example: with 20 rows per block and 45 entries, sections of 20 and 20 are rendered
            // in the loop, and the remaining 5 after it.
            if (bzList.Count < rowCount)
                continue;

            var rpSection = CreateBauzeitplanSection(hd, bzList, layout);
            foreach (var page in rpSection.Pages)
                reportContentFinal.Pages.Add(page);

            // The list is cleared only after its section has been rendered; the next block refills
            // the same list.
            bzList.Clear();
        }

        if (bzList.Count > 0)
        {
            var rpSection = CreateBauzeitplanSection(hd, bzList, layout);
            foreach (var page in rpSection.Pages)
                reportContentFinal.Pages.Add(page);

            bzList.Clear();
        }

        return reportContentFinal;
    }

    private static ReportBauzeitplan CreateBauzeitplanSection(HeaderData hd, List<BauzeitData> bzList, LayoutParamsBauzeitplan layout)
    {
        var rpSection = new ReportBauzeitplan(hd, layout);
        rpSection.InitializeReport(bzList);
        rpSection.CreateDocument();

        return rpSection;
    }

    /// <summary>
    /// Releases the current report. Reports returned by the static methods belong to their callers
    /// and are not touched here.
    /// </summary>
    public void Dispose()
    {
        CurrentReport?.Dispose();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Builds the Mengenberechnung protocol. Only InitLayout is called on the data, which receives
    /// mblData in its constructor.
    /// </summary>
    public static AvaReport PrintMbProtocol(MblDataCollection mblData, DataControl dc, DruckParamsMbProtocol dp, AvaError ae)  //Verarbeitet Daten für Protokoll-Report
    {
        var posData = new ReportDataMb(dc, mblData, dc.Config, dp, ae);
        posData.InitLayout();

        var rpReport = new ReportMengenberechnung(posData);
        rpReport.InitializeReport();
        rpReport.CreateDocument();
        rpReport.FinalizeReport();
        return rpReport;
    }
}

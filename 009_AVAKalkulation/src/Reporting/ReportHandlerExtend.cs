/*
 * Turns prepared calculation data for the K2, K3, K4, K6 and K7 sheets, and for a calculation
 * evaluation, into printable reports. For K2, K4 and K6, the input lines are cut into chunks sized
 * from the layout's row count. Each chunk is rendered as its own section report, and the pages it
 * produces are appended to a container report that was initialized without line data. K3 renders
 * all its wage lines as one section and appends those pages the same way, while K7 and the
 * evaluation return their single rendered section directly. Empty input raises a warning through
 * the AvaError object and yields null, except in PrintCalcAuswertung, which has no such check.
 */
using LanbeVio;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using AVAKalkulation.Auswertung;
using CalcAuswertung = AVAKalkulation.Auswertung.CalcAuswertung;
using AVAKalkulation.Reporting.DataTypes;
using AVAKalkulation.Reporting.Layout;
using System.Collections.Generic;
using System.Linq;

namespace AVAKalkulation.Reporting
{
    /// <summary>
    /// Apart from the constructor, every member is static, so the print methods are called without
    /// an instance.
    /// </summary>
    public class ReportHandlerExtend : ReportHandler
    {
        public ReportHandlerExtend(DataControl dc) : base(dc)
        { }

        /// <summary>
        /// Returns the container report holding every chunk's pages, or null after a warning when
        /// there are no lines, so callers must handle a null result.
        /// </summary>
        public static AvaReport PrintK2(
            K2ReportingData k2ReportingData,
            DataControl dc,
            DruckParamsKalkulationK2 dp,
            AvaError ae,
            CalcPrintHeaderData cp)
        {
            if (k2ReportingData.Lines.Count == 0)
            {
                ae.OnError("Preis", ErrorType.Warning, "Der Ausdruck enthält keine Daten!");
                return null;
            }

            // Header and resource are built with PrintOutputType.None, and the same header and
            // layout objects are shared by the container and every chunk section.
            HeaderData hd = new HeaderData(dc, PrintOutputType.None, dc.Config, dp, ae);
            AvaResource resource = new AvaResource(PrintOutputType.None, dp, ae);
            LayoutParamsK2 layout = new LayoutParamsK2(dp, resource);

            // The container is initialized without data; it only collects the pages produced by
            // the chunk sections below.
            ReportK2 report = new ReportK2(hd, layout, cp);
            report.InitializeReport();

            // A chunk is flushed once it holds maxRowsPerPage - 1 lines, which is GetMaxRowCount()
            // + 3 lines; for example, a row count of 30 gives 34 here and a flush at 33 lines.
            int maxRowsPerPage = layout.GetMaxRowCount() + 4;
            // The copy keeps the other settings of the input, and Lines is replaced with a fresh
            // list so the buffer is separate from the list the loop iterates over.
            K2ReportingData k2ReportingDataNextPage = new K2ReportingData(k2ReportingData);
            k2ReportingDataNextPage.Lines = [];

            foreach (K2ReportingLineData line in k2ReportingData.Lines)
            {
                k2ReportingDataNextPage.Lines.Add(line);

                if (k2ReportingDataNextPage.Lines.Count >= (maxRowsPerPage - 1))
                {
                    // PageNumber is the number of the chunk's first page: after a first chunk that
                    // produced 2 pages, the second chunk gets "3".
                    k2ReportingDataNextPage.PageNumber = (report.Pages.Count + 1).ToString();
                    // Only items that are DevExpress Page objects are moved into the container;
                    // other entries in the section's Pages are ignored.
                    foreach (var page in CreateK2Section(hd, k2ReportingDataNextPage, layout, cp).Pages)
                    {
                        if (page is DevExpress.XtraPrinting.Page p)
                        {
                            report.Pages.Add(p);
                        }
                    }
                    // The same buffer object is reused for every chunk; clearing is safe here
                    // because CreateK2Section has already run CreateDocument on the chunk.
                    k2ReportingDataNextPage.Lines.Clear();
                }
            }

            // Flushes the remainder; when the line count is an exact multiple of the chunk size
            // (66 lines with a threshold of 33), the buffer is empty and no extra section is made.
            if (k2ReportingDataNextPage.Lines.Count > 0)
            {
                k2ReportingDataNextPage.PageNumber = (report.Pages.Count + 1).ToString();
                foreach (var page in CreateK2Section(hd, k2ReportingDataNextPage, layout, cp).Pages)
                {
                    if (page is DevExpress.XtraPrinting.Page p)
                    {
                        report.Pages.Add(p);
                    }
                }
                k2ReportingDataNextPage.Lines.Clear();
            }

            return report;
        }

        /// <summary>
        /// Unlike K2, K4 and K6, the wage lines are not chunked: all of them go into one section,
        /// and PageNumber is not set.
        /// </summary>
        public static AvaReport PrintK3(
            K3ReportingData reportingData,
            DataControl dc,
            DruckParamsKalkulationK3 dp,
            AvaError ae,
            CalcPrintHeaderData cp)
        {
            List<K3ReportingLohnLineData> dataLines = reportingData.LohnLines;
            if (dataLines.Count == 0)
            {
                ae.OnError("Preis", ErrorType.Warning, "Der Ausdruck enthält keine Daten!");
                return null;
            }

            HeaderData hd = new HeaderData(dc, PrintOutputType.None, dc.Config, dp, ae);
            AvaResource resource = new AvaResource(PrintOutputType.None, dp, ae);
            LayoutParamsK3 layout = new LayoutParamsK3(dp, resource);

            ReportK3 report = new ReportK3(hd, layout, cp);
            report.InitializeReport();

            // The lines are copied one by one into a new list; because the empty case returned
            // earlier, this buffer always holds at least one line.
            List<K3ReportingLohnLineData> dataLinesBuffer = [];

            foreach (K3ReportingLohnLineData line in dataLines)
            {
                dataLinesBuffer.Add(line);
            }

            if (dataLinesBuffer.Count > 0)
            {
                // A copy of the input whose LohnLines is the buffer; this copy is what the section
                // renders.
                var k3ReportingData = new K3ReportingData(reportingData)
                {
                    LohnLines = dataLinesBuffer
                };

                foreach (var page in CreateK3Section(hd, k3ReportingData, layout, cp).Pages)
                {
                    if (page is DevExpress.XtraPrinting.Page p)
                    {
                        report.Pages.Add(p);
                    }
                }
                dataLinesBuffer.Clear();
            }

            return report;
        }

        /// <summary>
        /// Follows the same chunking as PrintK2, but the warning source is "K4" and the row
        /// allowance differs.
        /// </summary>
        public static AvaReport PrintK4(
            K4ReportingData reportingData,
            DataControl dc,
            DruckParamsKalkulationK4 dp,
            AvaError ae,
            CalcPrintHeaderData cp)
        {
            List<K4ReportingLineData> dataLines = reportingData.Lines;
            if (dataLines.Count == 0)
            {
                ae.OnError("K4", ErrorType.Warning, "Der Ausdruck enthält keine Daten!");
                return null;
            }

            HeaderData hd = new HeaderData(dc, PrintOutputType.None, dc.Config, dp, ae);
            AvaResource resource = new AvaResource(PrintOutputType.None, dp, ae);
            LayoutParamsK4 layout = new LayoutParamsK4(dp, resource);

            ReportK4 report = new ReportK4(hd, layout, cp);
            report.InitializeReport();

            // The allowance is +5 here, so a row count of 30 gives 35 and a flush at 34 lines, one
            // more than K2 and K6.
            int maxRowsPerPage = layout.GetMaxRowCount() + 5;
            K4ReportingData reportingDataNextPage = new K4ReportingData(reportingData);
            reportingDataNextPage.Lines = [];

            foreach (K4ReportingLineData line in dataLines)
            {
                reportingDataNextPage.Lines.Add(line);

                if (reportingDataNextPage.Lines.Count >= (maxRowsPerPage - 1))
                {
                    reportingDataNextPage.PageNumber = (report.Pages.Count + 1).ToString();
                    foreach (var page in CreateK4Section(hd, reportingDataNextPage, layout, cp).Pages)
                    {
                        if (page is DevExpress.XtraPrinting.Page p)
                        {
                            report.Pages.Add(p);
                        }
                    }
                    reportingDataNextPage.Lines.Clear();
                }
            }

            if (reportingDataNextPage.Lines.Count > 0)
            {
                reportingDataNextPage.PageNumber = (report.Pages.Count + 1).ToString();
                foreach (var page in CreateK4Section(hd, reportingDataNextPage, layout, cp).Pages)
                {
                    if (page is DevExpress.XtraPrinting.Page p)
                    {
                        report.Pages.Add(p);
                    }
                }
                reportingDataNextPage.Lines.Clear();
            }

            return report;
        }

        /// <summary>
        /// Same chunking as PrintK2 with a +4 allowance; the variable named part is the container
        /// that collects the pages.
        /// </summary>
        public static AvaReport PrintK6(
            K6ReportingData reportingData,
            DataControl dc,
            DruckParamsKalkulationK6 dp,
            AvaError ae,
            CalcPrintHeaderData cp)
        {
            List<K6ReportingLineData> dataLines = reportingData.Lines;
            if (dataLines.Count == 0)
            {
                ae.OnError("K6", ErrorType.Warning, "Der Ausdruck enthält keine Daten!");
                return null;
            }

            HeaderData hd = new HeaderData(dc, PrintOutputType.None, dc.Config, dp, ae);
            AvaResource resource = new AvaResource(PrintOutputType.None, dp, ae);
            LayoutParamsK6 layout = new LayoutParamsK6(dp, resource);

            ReportK6 part = new ReportK6(hd, layout, cp);
            part.InitializeReport();

            // With a row count of 30, maxRowsPerPage is 34 and each chunk holds 33 lines before it
            // is rendered.
            int maxRowsPerPage = layout.GetMaxRowCount() + 4;

            K6ReportingData reportingDataNextPage = new K6ReportingData(reportingData);
            reportingDataNextPage.Lines = [];

            foreach (K6ReportingLineData line in dataLines)
            {
                reportingDataNextPage.Lines.Add(line);
                if (reportingDataNextPage.Lines.Count >= (maxRowsPerPage - 1))
                {
                    reportingDataNextPage.PageNumber = (part.Pages.Count + 1).ToString();
                    foreach (var page in CreateK6Section(hd, reportingDataNextPage, layout, cp).Pages)
                    {
                        if (page is DevExpress.XtraPrinting.Page p)
                        {
                            part.Pages.Add(p);
                        }
                    }
                    reportingDataNextPage.Lines.Clear();
                }
            }

            if (reportingDataNextPage.Lines.Count > 0)
            {
                reportingDataNextPage.PageNumber = (part.Pages.Count + 1).ToString();
                foreach (var page in CreateK6Section(hd, reportingDataNextPage, layout, cp).Pages)
                {
                    if (page is DevExpress.XtraPrinting.Page p)
                    {
                        part.Pages.Add(p);
                    }
                }
                reportingDataNextPage.Lines.Clear();
            }

            return part;
        }

        /// <summary>
        /// Takes several K7 data sets and renders them together in one section, without chunking or
        /// page copying.
        /// </summary>
        public static AvaReport PrintK7(
            List<K7ReportingData> k7ReportingDataList,
            DataControl dc,
            DruckParamsKalkulationK7 dp,
            AvaError ae,
            CalcPrintHeaderData cp)
        {
            // Rejects a null or empty list, or a list in which every entry has null or empty
            // Lines; a list where only some entries have lines is accepted.
            if (k7ReportingDataList == null ||
                k7ReportingDataList.Count == 0 ||
                k7ReportingDataList.All(k7 => k7.Lines == null || k7.Lines.Count == 0))
            {
                ae.OnError("Preismittlung", ErrorType.Warning, "Der Ausdruck enthält keine Daten!");
                return null;
            }

            // Date and both header lines are blanked for this report.
            HeaderData hd = new HeaderData(dc, PrintOutputType.None, dc.Config, dp, ae)
            {
                Date = "",
                Header1 = "",
                Header2 = ""
            };

            AvaResource resource = new AvaResource(PrintOutputType.None, dp, ae);
            LayoutParamsK7 lp = new LayoutParamsK7(dp, resource);

            // The section returned by CreateK7Section, already initialized with the whole list and
            // rendered, is itself the result.
            ReportK7 part = CreateK7Section(hd, k7ReportingDataList, lp, cp);
            part.InitializeReport();

            return part;
        }

        #region Create K Sections
        /// <summary>
        /// Each call builds a new report for one chunk; CreateDocument runs before returning so
        /// that Pages is filled when the caller reads it.
        /// </summary>
        private static ReportK2 CreateK2Section(HeaderData hd, K2ReportingData reportingData, LayoutParamsK2 layout, CalcPrintHeaderData cp)
        {
            ReportK2 part = new ReportK2(hd, layout, cp);
            part.InitializeReport(reportingData);
            part.CreateDocument();
            return part;
        }

        /// <summary>
        /// Builds one report from the given K3 data and renders it so that its Pages can be copied
        /// into the container.
        /// </summary>
        private static ReportK3 CreateK3Section(HeaderData hd, K3ReportingData reportingData, LayoutParamsK3 layout, CalcPrintHeaderData cp)
        {
            ReportK3 part = new ReportK3(hd, layout, cp);
            part.InitializeReport(reportingData);
            part.CreateDocument();
            return part;
        }

        /// <summary>
        /// Builds one report from a K4 chunk and renders it so that its Pages can be copied into
        /// the container.
        /// </summary>
        private static ReportK4 CreateK4Section(HeaderData hd, K4ReportingData reportingData, LayoutParamsK4 layout, CalcPrintHeaderData cp)
        {
            ReportK4 part = new ReportK4(hd, layout, cp);
            part.InitializeReport(reportingData);
            part.CreateDocument();
            return part;
        }

        /// <summary>
        /// Builds one report from a K6 chunk and renders it so that its Pages can be copied into
        /// the container.
        /// </summary>
        private static ReportK6 CreateK6Section(HeaderData hd, K6ReportingData reportingData, LayoutParamsK6 layout, CalcPrintHeaderData cp)
        {
            ReportK6 section = new ReportK6(hd, layout, cp);
            section.InitializeReport(reportingData);
            section.CreateDocument();
            return section;
        }

        /// <summary>
        /// Receives the whole list of K7 data sets rather than a single chunk.
        /// </summary>
        private static ReportK7 CreateK7Section(HeaderData hd, List<K7ReportingData> k7ReportingData, LayoutParamsK7 layout, CalcPrintHeaderData cp)
        {
            ReportK7 section = new ReportK7(hd, layout, cp);
            section.InitializeReport(k7ReportingData);
            section.CreateDocument();
            return section;
        }
        #endregion

        #region K8
        /// <summary>
        /// Renders the evaluation in one step and returns it; no empty-data check or page splitting
        /// is done.
        /// </summary>
        public static AvaReport PrintCalcAuswertung(
            DataControl dc,
            CalcAuswertung calcData,
            DruckParamsKalkulationAuswertung dp,
            AvaError ae,
            CalcPrintHeaderData cp)
        {
            // As in PrintK7, the date and header lines are blanked.
            HeaderData hd = new HeaderData(dc, PrintOutputType.None, dc.Config, dp, ae)
            {
                Date = "",
                Header1 = "",
                Header2 = ""
            };

            // The layout uses the resource held by the header data instead of a separately created
            // AvaResource.
            LayoutParamsCalcAuswertung layout = new LayoutParamsCalcAuswertung(dp, hd.Resource);
            ReportCalcAuswertung part = new ReportCalcAuswertung(hd, layout, cp);
            part.InitializeReport(calcData);
            part.CreateDocument();

            return part;
        }
        #endregion
    }
}

/*
 * Builds the Zusammenstellung part of a Spiegel report. On top of the base detail content, each
 * detail band gets a separator line, a row-header string list, a multi-column price sub-report and
 * a group-statistics sub-report. Both constructors take the Spiegel layout and group statistics
 * from the report data. The header and price sub-reports are filled at print time by looking up
 * the current PosId in ZusHeader.MemberData.
 */
using System.ComponentModel;
using System.Drawing;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    public class ReportZusammenstellungSpiegel : ReportZusammenstellungBase
    {
        protected LayoutParamsPositionSpiegel SpiegelLayout;
        protected List<SpiegelGroupStatsData> SpiegelStatsGroupData;

        #region Constructors

        /// <summary>
        /// data.Layout must be a LayoutParamsPositionSpiegel; otherwise the cast throws
        /// InvalidCastException while the base constructor arguments are evaluated.
        /// </summary>
        public ReportZusammenstellungSpiegel(AvaReportParams avaRp, int levelCount, PositionReportDataSpiegel data) :
            base(avaRp, levelCount, ((LayoutParamsPositionSpiegel)data.Layout).ZusammenstellungLayout, data.Resource, data.Ae)
        {
            SpiegelLayout = (LayoutParamsPositionSpiegel)data.Layout;
            // Copies the group statistics values into a new list, which becomes the statistics
            // sub-report's data source in InitDetailContent.
            SpiegelStatsGroupData = data.SpiegelStatsGroupData.Values.ToList();
        }


        public ReportZusammenstellungSpiegel(AvaReportParams avaRp, int levelCount, PositionReportDataSpiegelRelativeSummen data) :
            base(avaRp, levelCount, ((LayoutParamsPositionSpiegel)data.Layout).ZusammenstellungLayout, data.Resource, data.Ae)
        {
            SpiegelLayout = (LayoutParamsPositionSpiegel)data.Layout;
            SpiegelStatsGroupData = data.SpiegelStatsGroupData.Values.ToList();
        }

        #endregion

        #region Protected

        protected override void InitDetailContent(Band contentBand, int level)
        {
            base.InitDetailContent(contentBand, level);
            CurrentXPosition = 0;
            CurrentYPosition = 0;

            var sectionDetailStart = InitTextSubBand();
            sectionDetailStart.Controls.Add(InitSolidLine(0, Layout.WorkspaceWidth, 0));

            var section = InitTextSubBand();
            // Places the header and price columns so the price column ends at the workspace edge,
            // e.g. width 1900, header 300, prices 1000 and SpacingX 20 give header x 580 and price
            // x 900.
            CurrentXPosition = SpiegelLayout.WorkspaceWidth - SpiegelLayout.BieterPreiseHeaderLayout.PageWidth -
                               SpiegelLayout.BieterPreiseLayout.PageWidth - SpiegelLayout.SpacingX;

            var xrHeaderPreis = InitSubReportStringList(SpiegelLayout.BieterPreiseHeaderLayout.PageWidth,
                                                        DevExpress.XtraPrinting.TextAlignment.MiddleLeft, Layout.FontInfo, SpiegelLayout.BieterPreiseHeaderLayout.SpacingY);
            xrHeaderPreis.BeforePrint += SubReportRowHeaderPreisOnBeforePrint;

            CurrentXPosition += SpiegelLayout.BieterPreiseHeaderLayout.PageWidth + SpiegelLayout.SpacingX;

            var subReportPreisContent = InitSubReportMultiCol(SpiegelLayout.BieterPreiseLayout);
            subReportPreisContent.BeforePrint += SubReportPreisOnBeforePrint;

            // The last argument tells the statistics report whether it is built for the
            // ReportZusammenstellungSpiegelEnd subclass.
            var reportSpiegeGroupStats = new ReportSpiegelPositionsStatsGroup(AvaRp, Resource, Ae, SpiegelLayout, this is ReportZusammenstellungSpiegelEnd);
            reportSpiegeGroupStats.InitializeReport();
            reportSpiegeGroupStats.DataSource = SpiegelStatsGroupData;
            var subReportSpiegelGroupStats = AvaReport.InitSubReport(reportSpiegeGroupStats, contentBand.Controls);
            // Passes this report's PosId parameter to the sub-report under the same name, so the
            // statistics follow the position being printed.
            subReportSpiegelGroupStats.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
            subReportSpiegelGroupStats.Left = 0;
            
            section.Controls.AddRange([xrHeaderPreis, subReportPreisContent, subReportSpiegelGroupStats]);

            contentBand.SubBands.AddRange([sectionDetailStart, section]);
        }

        protected XRSubreport InitSubReportMultiCol(LayoutParamsMultiColumn mcLayout, float scale = 1f)
        {
            // Scales only when scale differs from 1 by more than 0.001, so the default keeps the
            // given layout; e.g. font size 10 with scale 0.8 gives 8, set on a new layout built
            // from the given one.
            if (Math.Abs(scale - 1f) > 0.001)
            {
                var origFont = mcLayout.FontInfo.Font.FontValue;
                var reducedFont = new Font(origFont.FontFamily, origFont.Size * scale, origFont.Style);
                mcLayout = new LayoutParamsMultiColumn(mcLayout);
                mcLayout.FontInfo.Font.FontValue = reducedFont;
            }
            // The content report starts with an empty data source and receives its data in
            // SubReportPreisOnBeforePrint.
            var reportMulCol = new ReportMultiColumnContent(AvaRp, [], mcLayout, false, Resource, Ae)
            {
                InvertDirection = true
            };
            var srMulColContent = new XRSubreport
            {
                Dpi = 254f,
                Location = new System.Drawing.Point(CurrentXPosition, CurrentYPosition),
                ReportSource = reportMulCol
            };

            return srMulColContent;
        }

        private void SubReportPreisOnBeforePrint(object sender, CancelEventArgs e)
        {
            var report = (XRSubreport)sender;

            // Looks up the member data for the position being printed; when none matches, no data
            // source is assigned.
            var preisData = ZusHeader.MemberData.FirstOrDefault(md => md.PosId == (int)PosId.Value);
            if (preisData is { })
            {
                var reportMultiCol = (ReportMultiColumnContent)report.ReportSource;
                // Initializes the content report only on the first print where it has no bands
                // yet, and later rows reuse the built bands.
                if (reportMultiCol.Bands.Count == 0)
                    reportMultiCol.InitializeReport();
                reportMultiCol.AssignDataSource(preisData.PreisMulti, false);
            }
        }

        private void SubReportRowHeaderPreisOnBeforePrint(object sender, CancelEventArgs e)
        {
            var report = (XRSubreport)sender;
            var preisData = ZusHeader.MemberData.FirstOrDefault(md => md.PosId == (int)PosId.Value);
            // Without matching member data, the row header list is left as it is.
            if (preisData is null)
                return;
            var values = preisData.RowHeaderMulti;
            var contentReport = (ReportStringList)report.ReportSource;
            contentReport.AssignDataSource(values, false);
        }
        #endregion
    }
}

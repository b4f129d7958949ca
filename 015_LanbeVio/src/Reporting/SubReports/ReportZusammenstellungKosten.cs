/*
 * Adds a cost headline for each member row. Below a separator line it places the type number,
 * keyword and currency labels side by side, with a multi-column price subreport at the right edge.
 * The labels take their background color from the current row of their DetailReportBand. At print
 * time the price subreport is filled with the PreisMulti data of the member whose PosId matches
 * the current PosId parameter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    internal class ReportZusammenstellungKosten : ReportZusammenstellungBase
    {
        #region Fields
        protected LayoutParamsPositionKosten KostenLayout;
        protected LayoutParamsMultiColumn ContentLayout;

        #endregion

        #region Constructor
        public ReportZusammenstellungKosten(AvaReportParams avaRp, int levelCount, PositionReportDataKosten data)
            : base(avaRp, levelCount, ((LayoutParamsPositionKosten)data.Layout).ZusammenstellungLayout, data.Resource, data.Ae)
        {
            // Casts the layout again to reach the cost-specific content layout used for the price
            // columns.
            KostenLayout = (LayoutParamsPositionKosten)data.Layout;
            ContentLayout = KostenLayout.KostenschaetzungContentLayout;
        }
        #endregion

        #region Methods
        #region protected


        protected override void InitDetailContent(Band contentBand, int level)
        {
            // Keeps the base PrintNachlass checkbox before adding the headline sub bands.
            base.InitDetailContent(contentBand, level);

            CurrentXPosition = 0;
            SubBand segmentLine = InitTextSubBand();
            segmentLine.Controls.Add(InitSolidLine(0, Layout.WorkspaceWidth));
            SubBand segmentHeadline = InitTextSubBand();

            XRLabel lblPosNumber = InitDynamicLabel("TypeNumber", Layout.FontInfoPosNumber,
                Layout.LengthTypeNumber, TextAlignment.MiddleLeft);
            lblPosNumber.BeforePrint += LabelBgColorPrint;

            // Moves the cursor past the type number so the headline starts right after it.
            CurrentXPosition += Layout.LengthTypeNumber;

            //Headline
            XRLabel lblHeadline = InitDynamicLabel("Stichwort", Layout.FontInfoStichwort, Layout.WorkspaceWidth - ContentLayout.WorkspaceWidth - 3 * Layout.SpacingX - Layout.LengthTypeNumber - Layout.LengthCurrency, TextAlignment.MiddleLeft);
            lblHeadline.BeforePrint += LabelBgColorPrint;
            lblHeadline.Left = CurrentXPosition;
            // The headline fills the space between the type number and the currency, with two
            // SpacingX before the currency and one after it. Example: workspace 1800, content 600,
            // SpacingX 20, type number 200 and currency 100 give a headline 840 wide at 200, the
            // currency at 1080 and the subreport at 1200.
            XRLabel lblCurrency = InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency, TextAlignment.BottomLeft);
            lblCurrency.Location = new Point(Layout.WorkspaceWidth - ContentLayout.WorkspaceWidth - Layout.SpacingX - Layout.LengthCurrency, CurrentYPosition);

            // Created without bands; SubReportPreisOnBeforePrint builds them on first print.
            XRSubreport srPreisPosition = InitSubReportMultiCol(KostenLayout.KostenschaetzungContentLayout, false);
            srPreisPosition.BeforePrint += SubReportPreisOnBeforePrint;

            segmentHeadline.Controls.AddRange(new XRControl[] { lblPosNumber, lblHeadline, lblCurrency, srPreisPosition });

            contentBand.SubBands.AddRange(new[] { segmentLine, segmentHeadline });
        }

        private void LabelBgColorPrint(object sender, CancelEventArgs e)
        {
            if (sender is not XRLabel xrl)
                return;
            // Walks up from label to sub band to band to reach the enclosing DetailReportBand and
            // read the BackColor of its current row; a null value gives Color.Empty.
            if (xrl.Parent.Parent.Parent is not DetailReportBand drb)
                return;
            xrl.BackColor = (Color)(drb.GetCurrentColumnValue("BackColor") ?? Color.Empty);
        }

        protected XRSubreport InitSubReportMultiCol(LayoutParamsMultiColumn mcLayout, bool initReport, int rowCount = 1)
        {
            AvaReport sr = new ReportMultiColumnContent(AvaRp, null, mcLayout, false, Resource, Ae);
            if (initReport)
                sr.InitializeReport(rowCount);

            // Right-aligned: the subreport starts one price-layout width before the workspace
            // edge.
            XRSubreport xrSubReport = new XRSubreport
            {
                Dpi = 254,
                Location = new Point(Layout.WorkspaceWidth - mcLayout.WorkspaceWidth, CurrentYPosition),
                ReportSource = sr
            };
            return xrSubReport;
        }

        private void SubReportPreisOnBeforePrint(object sender, CancelEventArgs e)
        {
            // Finds the member row of the current position; if none exists, the price source is
            // null.
            var md = ZusHeader.MemberData.FirstOrDefault(md => md.PosId == (int)PosId.Value);
            var positionPreisMulti = md?.PreisMulti;
            ReportMultiColumnContent rmcc = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            // A source with no bands has not been initialized yet, so it is replaced once by an
            // initialized instance.
            if (rmcc.Bands.Count == 0)
            {
                rmcc = new ReportMultiColumnContent(AvaRp, null, KostenLayout.KostenschaetzungContentLayout, false, Resource, Ae);
                rmcc.InitializeReport();
                ((XRSubreport)sender).ReportSource = rmcc;
            }

            rmcc.AssignDataSource(positionPreisMulti, false);
        }
        #endregion
        #endregion
    }
}

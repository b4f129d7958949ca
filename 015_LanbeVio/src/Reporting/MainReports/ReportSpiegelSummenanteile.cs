/*
 * Builds a report whose page header carries a page number, a title combining a fixed heading with
 * the calculation group's variant title, and a right-hand info field. Its body is a single detail
 * band holding a sub-report filled from the data's Zusammenstellung. InitMainReport adds the
 * DetailReport band created in InitReportFields, so the fields must be initialised before the main
 * report.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;


namespace LanbeVio.Reporting.MainReports;

    public class ReportSpiegelSummenanteile : ReportSingle
    {
        /// <summary>
        /// Same object as the base's data, kept with its concrete type so Msp and Zusammenstellung
        /// can be reached.
        /// </summary>
        private PositionReportDataSpiegelRelativeSummen bdo;
        private readonly LayoutParamsPositionSpiegel _layout;

        public ReportSpiegelSummenanteile(PositionReportDataSpiegelRelativeSummen prd) : base(prd)
        {
            bdo = prd;
            _layout = (LayoutParamsPositionSpiegel)Layout;
        }

        public DetailReportBand DetailReport;

        protected override void InitReportFields()
        {
            base.InitReportFields();
            DetailReport = new DetailReportBand
            {
                Dpi = 254f
            };
        }

        protected override void InitHeader()
        {
            base.InitHeader();

            // Title row sits below two standard lines and three spacings; e.g. HeightStandardLine
            // 40 and SpacingY 10 give 2*40+3*10 = 110.
            var posYIncludeReportTitle = _layout.HeightStandardLine * 2 + _layout.SpacingY * 3;

            var strTitle = Resource.GetString("Title_Summenanteile", PrintResourceLanguage.First) +
                           "- " + Resource.GetVarTitleLv(bdo.Msp.CalcGroup);

            // create page number ("Seite  x  von  y")
            var pageNumberLabel = InitHeaderFooterLabelDynamic("HorizontalPageNumber",
                new Point(Layout.WorkspaceWidth - Layout.LengthPageInfo - Layout.SpacingX - _layout.LengthBlatt, 0), _layout.LengthBlatt, TextAlignment.BottomRight);
            // Spans the full workspace width starting at x = 0, so the right-hand info label added
            // next overlaps its right end on the same row.
            var labelTitle = InitHeaderFooterLabelStatic(strTitle, new Point(0, posYIncludeReportTitle), _layout.WorkspaceWidth, TextAlignment.MiddleLeft);

            var pHeaderRightFieldInfo = InitHeaderFooterLabelDynamic("RightHeaderInfo",
                new Point(Layout.WorkspaceWidth - _layout.LengthRightHeaderInfo, posYIncludeReportTitle), _layout.LengthRightHeaderInfo, TextAlignment.MiddleLeft);

            PageHeader.Controls.AddRange(pageNumberLabel, labelTitle, pHeaderRightFieldInfo);
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();

            Bands.Add(DetailReport);
            var detailBand = AvaReport.InitDetailBand();

            DetailReport.Controls.Add(detailBand);

            // The sub-report is initialised before being embedded, and gets its data source only
            // after it is placed in the detail band's controls.
            var zRep = ReportHandler.CreateSpiegelSummenanteile(AvaRp, bdo);
            zRep.InitializeReport();
            AvaReport.InitSubReport(zRep, detailBand.Controls);
            zRep.InitDataSource(bdo.Zusammenstellung);
        }
    }

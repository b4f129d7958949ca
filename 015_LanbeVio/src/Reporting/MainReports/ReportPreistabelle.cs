/*
 * Prints a price table in which each position line carries a keyword column plus a multi-column
 * price subreport, with one header column per entry of PreistabelleHeaderData. The page header
 * shows a title naming either estimated or calculated prices, followed by the table name, and a
 * dynamic "RightInfo" label at the right edge. While printing, KostenPreise_BeforePrint looks up
 * the current position Id in PreistabelleData and either feeds that position's rows to the
 * subreport or cancels it. GenerateReport builds the layout, renders the document, adds the table
 * of contents and finalizes, in that order.
 */
using LanbeVio.DataTypes.Pos.Enums;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using LanbeVio.DataTypes;

namespace LanbeVio.Reporting.MainReports
{
    public class ReportPreistabelle : ReportPositionsBase
    {
        private readonly LayoutParamsPositionPreistabelle _layout;
        private readonly PositionReportDataPreistabelle _data;


        public ReportPreistabelle(PositionReportDataPreistabelle data) : base(data)
        {
            _layout = (LayoutParamsPositionPreistabelle)Layout;
            _data = data;
        }

        /// <summary>
        /// Returns a new report over the same data rather than this instance.
        /// </summary>
        public override ReportSingle Generate()
        {
            return new ReportPreistabelle(_data);
        }

        protected override void InitHeader(GroupHeaderBand groupHeader)
        {
            // The title starts below two standard lines and three spacings; with a line height of
            // 50 and SpacingY of 10 that is 130.
            int top = 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY;

            string title = $"{(_layout.Schaetzpreise ? Resource.GetString("Title_Preistabelle_Schaetzpreise", PrintResourceLanguage.First) : Resource.GetString("Title_Preistabelle_KalkuliertePreise", PrintResourceLanguage.First))} - {Resource.GetString("Heading_Preistabelle", PrintResourceLanguage.First)}: {_data.PreisTableName}";

            XRLabel titleLabel = InitHeaderFooterLabelStatic(title, new System.Drawing.Point(0, top), _layout.WorkspaceWidth, TextAlignment.TopLeft);
            // Uses the same top as the title. Its left edge is WorkspaceWidth -
            // LengthPreisIndexInfo, so the label ends flush with the right edge of the workspace.
            XRLabel indexInfo = InitHeaderFooterLabelDynamic("RightInfo", new System.Drawing.Point(_layout.WorkspaceWidth - _layout.LengthPreisIndexInfo, 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY), _layout.LengthPreisIndexInfo, TextAlignment.TopLeft);

            PageHeader.Controls.AddRange(new XRControl[] { titleLabel, indexInfo });
        }

        protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
        {
            // The keyword column gets whatever width the position number and the price block
            // leave; for example 1800 - (200 + 1000) = 600.
            InitTableHeaderCell(headerRow, _layout.WorkspaceWidth - (_layout.LengthFullPosNumber + _layout.PreisdataLayout.WorkspaceWidth), Resource.GetString("ColHeader_Stichwort", PrintResourceLanguage.First));
            foreach (var header in _data.PreistabelleHeaderData)
            {
                // Each header cell includes the column spacing so that it spans one price column
                // of the subreport beneath it.
                int width = _layout.PreisdataLayout.ColumnWidth + _layout.PreisdataLayout.SpacingBetweenColumns;

                InitTableHeaderCell(headerRow, width, header, TextAlignment.TopCenter);
            }
        }

        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            XRLabel? stichwortLabel = GetStichwortLabelFromPosLineSubband(sbPosLine);
            if (stichwortLabel != null)
                stichwortLabel.Width = _layout.LengthStichwort - _layout.PreisdataLayout.PageWidth;

            var sbList = new List<SubBand>();

            // The subreport starts with an empty data list; the real rows are assigned for each
            // position in KostenPreise_BeforePrint.
            var sr = AvaReport.InitSubReport(new ReportMultiColumnContent(AvaRp, [], _layout.PreisdataLayout, false, Resource, Ae),
                sbPosLine.Controls);
            sr.BeforePrint += KostenPreise_BeforePrint;
            // Places the price block so that its right edge meets the right edge of the workspace.
            sr.Left = Layout.WorkspaceWidth - _layout.PreisdataLayout.PageWidth;
            sbPosLine.Controls.Add(sr);

            // Returns no extra sub bands, because the prices sit inside the position line itself.
            return sbList;
        }

        private void KostenPreise_BeforePrint(object sender, CancelEventArgs e)
        {
            if (((XRSubreport)sender).ReportSource is not ReportMultiColumnContent report)
                return;

            var id = (int)Id.Value;
            // Prices print only if the position has an entry in PreistabelleData and its Typ is
            // set and greater than PosTyp.Ulg. Otherwise the subreport is cancelled for this row.
            if (_data.PreistabelleData.TryGetValue(id, out List<MultiColumnData>? value) && _data.PositionsPrint[id].Typ != null && _data.PositionsPrint[id].Typ > PosTyp.Ulg)
            {
                // The same subreport instance serves every row, so its bands are built only once.
                // The column count comes from the first entry's Data count, which means value must
                // contain at least one entry.
                if (report.Bands.Count == 0)
                    report.InitializeReport(value[0].Data.Count);

                report.AssignDataSource(value);
            }
            else
            {
                e.Cancel = true;
            }
        }

        public override void GenerateReport()
        {
            InitializeReport();

            CreateDocument();

            // Runs on the document that CreateDocument has just produced; PrintToc decides whether
            // a table of contents is added.
            ReportHelper.PrintTableOfContents(this, _data, _layout.PrintToc);

            FinalizeReport();
        }
    }
}

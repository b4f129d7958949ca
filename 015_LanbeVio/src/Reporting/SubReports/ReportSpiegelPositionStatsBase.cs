/*
 * Builds the shared layout of a position statistics subreport. A hidden PosId parameter filters
 * the bound data down to one position. InitMainReport adds a single detail band and lets a
 * subclass put its own sub-bands into it through AddContentBeforeStats. When the layout asks for
 * it, InitMainReport then appends one row of average, minimum and maximum labels. That row is
 * placed left to right from CurrentXPosition, so a subclass sets the starting X before the report
 * is built.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace LanbeVio.Reporting.SubReports {
    [DesignerCategory("")]
    internal abstract class ReportSpiegelPositionStatsBase : AvaReport {

        /// <summary>
        /// Typed as the position layout so the stats widths, fonts and print switches can be read
        /// without casts; the same object is also handed to the base report.
        /// </summary>
        protected readonly LayoutParamsPositionSpiegel Layout;

        /// <summary>
        /// Hidden from the user; the filter string compares each data row's PosId column against
        /// its value.
        /// </summary>
        public Parameter PosId;

        protected int CurrentYPosition;

        /// <summary>
        /// Running left edge for the stats row; each label placement moves it right, and it is not
        /// reset here.
        /// </summary>
        protected int CurrentXPosition;

        protected ReportSpiegelPositionStatsBase(AvaReportParams avaRp, AvaResource resource, AvaError ae, 
            LayoutParamsPositionSpiegel layout) : base(avaRp, layout, resource, ae) {
            Layout = layout;
        }

        /// <summary>
        /// Hook for subclasses; sub-bands added here come before the stats row because
        /// InitMainReport calls it first.
        /// </summary>
        protected virtual void AddContentBeforeStats(DetailBand db) { }

        protected override void InitReportFields() {
            PosId = new() { Visible = false, Name = "PosId" };
            Parameters.AddRange(new[] { PosId });
        }

        protected override void InitMainReport() {
            base.InitMainReport();
            Margins = new(0, 0, 0, 0);
            // Only rows whose PosId column equals the parameter reach the detail band, so one
            // report instance shows one position.
            FilterString = "[PosId] = ?PosId";
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
            // If nothing is left after filtering, the subreport prints nothing at all.
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            DetailBand db = InitDetailBand();
            Bands.Add(db);
            PageWidth = Layout.StatsLayout.PageWidth;
            AddContentBeforeStats(db);
            if (Layout.PrintMittelMinMax) {
                PrintMinMaxAverage(db);
            }
        }

        private void PrintMinMaxAverage(DetailBand detail) {
            SubBand sb = InitTextSubBand();
            XRLabel lbAverage = InitDynamicLabel("AverageValue", new(Layout.StatsLayout.LengthAverage, Layout.HeightStandardLine),
                Layout.StatsLayout.FontInfoPreis, TextAlignment.MiddleRight);
            // Example: with CurrentXPosition 100, LengthAverage 200 and SpacingX 10, the average
            // sits at 100 and the minimum at 310; each percent sign follows its value without a
            // gap, and SpacingX separates the groups.
            lbAverage.Left = CurrentXPosition;
            lbAverage.Top = Layout.SpacingY;
            CurrentXPosition += Layout.StatsLayout.LengthAverage + Layout.StatsLayout.SpacingX;
            XRLabel lbMinValue = InitDynamicLabel("MinValue", new(Layout.StatsLayout.LengthStatsMin, Layout.HeightStandardLine),
                Layout.StatsLayout.FontInfoPreis, TextAlignment.MiddleRight);
            lbMinValue.Left = CurrentXPosition;
            lbMinValue.Top = Layout.SpacingY;
            CurrentXPosition += Layout.StatsLayout.LengthStatsMin;
            XRLabel lbPercentMin = InitStaticLabel("%", new(Layout.StatsLayout.LengthStatsPercent, Layout.StatsLayout.HeightStandardLine),
                Layout.StatsLayout.FontInfoPreis, TextAlignment.MiddleLeft);
            lbPercentMin.Left = CurrentXPosition;
            lbPercentMin.Top = Layout.SpacingY;
            CurrentXPosition += Layout.StatsLayout.LengthStatsPercent + Layout.StatsLayout.SpacingX;
            XRLabel lbMaxValue = InitDynamicLabel("MaxValue", new(Layout.StatsLayout.LengthStatsMax, Layout.HeightStandardLine),
                 Layout.StatsLayout.FontInfoPreis, TextAlignment.MiddleRight);
            lbMaxValue.Left = CurrentXPosition;
            lbMaxValue.Top = Layout.SpacingY;
            CurrentXPosition += Layout.StatsLayout.LengthStatsMax;
            XRLabel lbPercentMax = InitStaticLabel("%", new(Layout.StatsLayout.LengthStatsPercent, Layout.StatsLayout.HeightStandardLine),
                Layout.StatsLayout.FontInfoPreis, TextAlignment.MiddleLeft);
            lbPercentMax.Left = CurrentXPosition;
            lbPercentMax.Top = Layout.SpacingY;

            sb.Controls.AddRange(new XRControl[] {
                lbAverage, lbMinValue, lbPercentMin, lbMaxValue, lbPercentMax
            });
            detail.SubBands.Add(sb);
        }
    }
}

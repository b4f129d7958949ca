/*
 * Extends the position statistics report with quantity and unit output placed ahead of the
 * statistics. The AddContentBeforeStats override attaches a sub-band to the given detail band when
 * PrintMenge is on. That sub-band holds one or two quantity sub-reports, which share the quantity
 * list passed to the constructor and each get the outer PosId bound to their PosId parameter.
 * CurrentYPosition stacks the sub-reports vertically.
 */
using System.Collections.Generic;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    /// <summary>
    /// Erstellt den Report der die Summen eines Bieters darstellt.
    /// </summary>
    internal class ReportSpiegelPositionsStats : ReportSpiegelPositionStatsBase
    {
        #region class members
        /// <summary>
        /// The data source shared by both quantity sub-reports.
        /// </summary>
        private readonly List<MengeEinheitData> _mengeData;
        /// <summary>
        /// Kept with its concrete type because CompactLayout is read only through this field.
        /// </summary>
        private readonly LayoutParamsPositionSpiegel _layoutSpiegel;

        #endregion

        #region class constructor
        public ReportSpiegelPositionsStats(AvaReportParams avaRp, AvaResource resource, AvaError ae, List<MengeEinheitData> mengeData, LayoutParamsPositionSpiegel layout)
            : base(avaRp, resource, ae, layout)
        {
            _mengeData = mengeData;
            _layoutSpiegel = layout;
        }

        #endregion

        #region report methods

        /// <summary>
        /// Fuegt vor den Stats der Positionen noch die Menge und Einheit.
        /// </summary>
        protected override void AddContentBeforeStats(DetailBand db)
        {
            // When PrintMenge is off, nothing is added and the statistics follow directly.
            if (Layout.PrintMenge)
            {
                SubBand saMenge = PrintMenge();
                db.SubBands.Add(saMenge);
            }
        }

        /// <summary>
        /// Drucked die Menge und Einheit.
        /// </summary>
        /// <returns>Der Frame fuer Menge, Einheit, ect.</returns>
        private SubBand PrintMenge()
        {
            //Damit die Subbericht nicht ueber einander liegen. Das passiert, wenn man nur Menge/Einheit 
            //darstellt ohne die Nebenrechnungen ect.
            CurrentYPosition = _layoutSpiegel.CompactLayout ? Layout.HeightPosLine : Layout.MengeEinheitLayout.SpacingY;

            SubBand frame = AvaReport.InitTextSubBand();

            // The extended sub-report is added only for accumulated quantities or for the combined
            // OG mode with single quantities.
            if (Layout.PrintAkzMengen || Layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
            {
                ReportMengeEinheitOgExt report = new ReportMengeEinheitOgExt(AvaRp, Resource, Ae, Layout.MengeEinheitLayout)
                {
                    DataSource = _mengeData
                };
                report.InitializeReport();
                XRSubreport subrepMenge = AvaReport.InitSubReport(report, frame.Controls);
                subrepMenge.Name = "srMengeExt";
                subrepMenge.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
                subrepMenge.Size = new System.Drawing.Size(Layout.MengeEinheitLayout.PageWidth, Layout.MengeEinheitLayout.HeightStandardLine);
                subrepMenge.Location = new System.Drawing.Point(0, CurrentYPosition);
                // Moves the next sub-report below this one, plus spacing. For example, with a
                // non-compact layout, SpacingY 20 and HeightStandardLine 40, the extended
                // sub-report starts at 20 and the standard one at 80.
                CurrentYPosition += Layout.MengeEinheitLayout.HeightStandardLine + Layout.MengeEinheitLayout.SpacingY;
            }

            // The standard quantity sub-report is added whenever PrintMenge is on, either at the
            // starting offset or below the extended one.
            ReportMengeEinheit reportMenge = new ReportMengeEinheit(AvaRp, Resource, Ae, Layout.MengeEinheitLayout)
            {
                DataSource = _mengeData
            };
            reportMenge.InitializeReport();
            XRSubreport subrep = AvaReport.InitSubReport(reportMenge, frame.Controls);
            subrep.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
            subrep.Size = new System.Drawing.Size(Layout.MengeEinheitLayout.PageWidth, Layout.MengeEinheitLayout.HeightStandardLine);
            // CurrentYPosition is left at this sub-report's top edge and is not advanced past it.
            subrep.Location = new System.Drawing.Point(0, CurrentYPosition);

            return frame;
        }

        #endregion
    }
}

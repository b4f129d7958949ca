/*
 * Specializes the position statistics subreport for a group total. Above the inherited stats row
 * it adds a caption with the group number and keyword, a Nachlass/Aufschlag block and, if enabled,
 * the theoretical minimum. The Nachlass block is built once as three stacked right-aligned labels.
 * Its BeforePrint handler rewrites the label texts and the block height for each data row,
 * switching to rounding-error captions or hiding the block according to boolean columns of the
 * current row.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
namespace LanbeVio.Reporting.SubReports {

    internal class ReportSpiegelPositionsStatsGroup : ReportSpiegelPositionStatsBase {

        private readonly bool _endzus;

        /// <summary>
        /// Height of the Nachlass sub-band as built, kept so the BeforePrint handler can restore it
        /// after an earlier row shrank the band.
        /// </summary>
        private int _nachlassHeight;

        public string CaptionRoundingError;

        public string CaptionRoundingErrorResult;

        public string CaptionNachlassAufschlagSum;

        public string CaptionNachlassAufschlagResultSum;

        public ReportSpiegelPositionsStatsGroup(AvaReportParams avaRp, AvaResource resource, AvaError ae, 
            LayoutParamsPositionSpiegel layout, bool endzus) : base(avaRp, resource, ae, layout) {
            _endzus = endzus;
            // Stats labels start right of the full position number column, in line with the
            // theoretical minimum caption.
            CurrentXPosition = Layout.LengthFullPosNumber;
            // Captions come from the second language resources when PrintSecondLanguage is set,
            // otherwise from the first.
            CaptionNachlassAufschlagSum = "+- " + Resource.GetString("Zusammenstellung_Nachlass_Aufschlag", Layout.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
            CaptionNachlassAufschlagResultSum = string.Format(Resource.GetString("Zusammenstellung_SummeMitNachlass_Aufschlag", Layout.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First));
            CaptionRoundingError = "+- " + Resource.GetString("Zusammenstellung_Rundungsfehler", Layout.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
            CaptionRoundingErrorResult = string.Format(Resource.GetString("Zusammenstellung_SummeMitRundungsfehler", Layout.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First));
        }

        protected override void AddContentBeforeStats(DetailBand db) {
            db.SubBands.Add(PrintGroupCaption());
            db.SubBands.Add(PrintNachlass());
            if (Layout.PrintTheoreticalMinPreis) {
                db.SubBands.Add(PrintTheoreticalMinimum());
            }
        }

        private SubBand PrintGroupCaption() {
            SubBand sb = InitTextSubBand();

            XRLabel lbNumber = InitDynamicLabel(_endzus ? "TypeNumberEndZusammenstellung" : "TypeNumber", Layout.FontInfoPosNumber,
                Layout.ZusammenstellungLayout.LengthTypeNumber, TextAlignment.MiddleLeft);
            // The keyword fills what is left of the workspace after the type number, both
            // BieterPreise page widths and two spacings; for example 1800 - 200 - 400 - 300 - 2·10
            // = 880. Word wrap lets a longer keyword take further lines.
            XRLabel lbStichwort = InitDynamicLabel("Stichwort", Layout.FontInfoStichwort,
                Layout.WorkspaceWidth - Layout.ZusammenstellungLayout.LengthTypeNumber - Layout.BieterPreiseLayout.PageWidth - Layout.BieterPreiseHeaderLayout.PageWidth - 2 * Layout.SpacingX,
                TextAlignment.MiddleLeft);
            lbStichwort.Left = Layout.ZusammenstellungLayout.LengthTypeNumber;
            lbStichwort.WordWrap = true;
            sb.Controls.AddRange(new XRControl[] { lbNumber, lbStichwort });
            return sb;
        }

        private SubBand PrintNachlass() {
            SubBand sb = InitTextSubBand();

            int length = Layout.WorkspaceWidth - Layout.BieterPreiseLayout.PageWidth -
                               Layout.BieterPreiseHeaderLayout.PageWidth - 2 * Layout.SpacingX;
            XRLabel lbEmpty = InitStaticLabel("", new(length, Layout.BieterPreiseLayout.HeightStandardLine), Layout.FontInfo, TextAlignment.MiddleRight);
            lbEmpty.Location = new(0, Layout.SpacingY);
            XRLabel lbNachlassAufschlag = InitStaticLabel(CaptionNachlassAufschlagSum, new(length, Layout.BieterPreiseLayout.HeightStandardLine + Layout.BieterPreiseLayout.SpacingY), Layout.FontInfo, TextAlignment.MiddleRight);
            lbNachlassAufschlag.Location = new(0, 2 * Layout.SpacingY + Layout.HeightStandardLine);
            XRLabel lbNachlassAufschlagSum = InitStaticLabel(CaptionNachlassAufschlagResultSum, new(length, Layout.BieterPreiseLayout.HeightStandardLine + Layout.BieterPreiseLayout.SpacingY), Layout.FontInfo, TextAlignment.MiddleRight);
            lbNachlassAufschlagSum.Location = new(0, 2 * Layout.BieterPreiseLayout.HeightStandardLine + 2 * Layout.SpacingY);

            // The labels become indices 0, 1 and 2 of the band's controls;
            // NachlassCaption_BeforePrint addresses them by these indices, so this order must
            // stay.
            sb.Controls.AddRange(new XRControl[] { lbEmpty, lbNachlassAufschlag, lbNachlassAufschlagSum });
            // Recorded before any row is printed, as the height to return to in the Nachlass case.
            _nachlassHeight = sb.Height;
            sb.BeforePrint += NachlassCaption_BeforePrint;
            return sb;
        }

        private SubBand PrintTheoreticalMinimum() {
            SubBand sb = InitTextSubBand();
            // Unlike the other captions, this one is always taken from the first language.
            XRLabel lbTheoreticalMinimum = InitStaticLabel(Resource.GetString("Summe_Theoretisches_Minimum", PrintResourceLanguage.First), 
                new(Layout.StatsLayout.LengthTheoreticalMinimumCaption, Layout.StatsLayout.HeightStandardLine), Layout.FontInfo, TextAlignment.MiddleLeft);
            lbTheoreticalMinimum.Left = Layout.LengthFullPosNumber;
            lbTheoreticalMinimum.Top = Layout.StatsLayout.SpacingY;
            XRLabel lbTheoreticalMinimumWert = InitDynamicLabel("TheoreticalMinimum", Layout.StatsLayout.FontInfoPreis, Layout.StatsLayout.LengthTheoreticalMinimumPreis,
                TextAlignment.MiddleLeft);
            lbTheoreticalMinimumWert.Top = Layout.StatsLayout.SpacingY;
            // The value starts one SpacingX right of the caption, and both are offset by the
            // position number column.
            lbTheoreticalMinimumWert.Left = Layout.LengthFullPosNumber + Layout.StatsLayout.LengthTheoreticalMinimumCaption + Layout.StatsLayout.SpacingX;

            sb.Controls.AddRange(new XRControl[] { lbTheoreticalMinimum, lbTheoreticalMinimumWert });
            return sb;
        }

        protected XRLabel InitDynamicLabel(string dataBindName, PrintFormatObject pfo, int length, TextAlignment ta = TextAlignment.MiddleRight) {
            // Derives the label height from the font's string height, so callers give only a
            // width.
            return InitDynamicLabel(dataBindName, new(length, PrintUtils.GetStringHeight(pfo.Font)), pfo, ta);
        }

        private void NachlassCaption_BeforePrint(object sender, CancelEventArgs e) {
            // Both columns must hold bool values for the current row; a null would fail the
            // unboxing cast.
            bool printRoundingError = (bool)GetCurrentColumnValue("PrintRoundingError");
            // Rounding error takes precedence over Nachlass. The block then shows the two rounding
            // captions in rows 0 and 1, blanks row 2 and is cut to two spaced lines. It is printed
            // even when PrintNachlass is false.
            if (printRoundingError) {
                XRControlCollection xc = ((SubBand)sender).Controls;
                xc[0].Text = CaptionRoundingError;
                xc[1].Text = CaptionRoundingErrorResult;
                xc[2].Text = "";
                ((SubBand)sender).Height = 2 * Layout.SpacingY + 2 * Layout.HeightStandardLine;
            } else {
                XRControlCollection xc = ((SubBand)sender).Controls;
                // Row 0 stays empty as a spacer above the Nachlass caption and its result sum. The
                // full height is restored because an earlier row may have shrunk the band.
                xc[0].Text = "";
                xc[1].Text = CaptionNachlassAufschlagSum;
                xc[2].Text = CaptionNachlassAufschlagResultSum;
                ((SubBand)sender).Height = _nachlassHeight;
                bool printNachlass = (bool)GetCurrentColumnValue("PrintNachlass");
                // Without Nachlass, the whole sub-band is skipped for this row.
                if (!printNachlass) {
                    e.Cancel = true;
                }
            }
        }
    }
}

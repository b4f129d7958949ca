/*
 * Computes the layout measurements for the Spiegel position report, in which prices from several
 * Bieter are printed side by side. The constructor copies print flags from the parameters, sizes
 * one Bieter price cell from the formatted maximum price, builds sub-layouts for quantity and
 * unit, overview, statistics, the Bieter price columns and the Zusammenstellung, and measures the
 * widths of header and Nachlass/Aufschlag labels. When the parameters are the Sonderauswertung
 * subtype, it also sets the ABC, unit and price-range filters. GetMaxBieterRowCount builds a
 * temporary layout from a position collection and uses it to work out how many Bieter columns fit
 * beside the fixed columns.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
    [Serializable]
    public class LayoutParamsPositionSpiegel : LayoutParamsPosition
    {
        public bool PrintMittelMinMax;
        public bool PrintTheoreticalMinPreis;
        public bool FilterAbcOnlyA;       // striPosXA
        public bool PrintAbcGroup;        // striPosXA
        public bool PrintOnlyWesentliche; // striosws
        public bool CalculatedPosWise;
        public bool CompactLayout;        // striLayout = 1

        /// <summary>
        /// This is a live view of BieterCellSize, so it only holds a meaningful value after the
        /// constructor has set BieterCellSize; the construction of BieterPreiseLayout depends on
        /// that order.
        /// </summary>
        public int BieterColWidth => BieterCellSize.Width;
        public PrintFormatObject FontInfoPreis, FontInfoBestPreis, FontInfoMaxPreis;

        public LayoutParamsMengeEinheit MengeEinheitLayout;
        public LayoutParamsSpiegelOverview Gesamt;
        public LayoutParamsSpiegelStats StatsLayout;
        public LayoutParamsMultiColumn BieterPreiseHeaderLayout;
        public LayoutParamsMultiColumn BieterPreiseLayout;
        public LayoutParamsZusammenstellung ZusammenstellungLayout;

        public int LengthBlatt;
        public int LengthRightHeaderInfo;
        public int LengthNachlassAufschlag;
        public int LengthSummeNachlassAufschlag;
        public int SpiegelDataWidth;

        public Size BieterCellSize;  // QueryUtils.InitBieterCellSize(dp) (KonSpie.bas/PreisSpie.frm)
        public SpiegelSonderauswertungType SwType;
        public EinheitFilter EhFilter;
        /// <summary>
        /// Both strings stay empty unless a Preisbereich Sonderauswertung supplies a non-zero
        /// bound.
        /// </summary>
        public string PreisbereichMin, PreisbereichMax; // Physisch spezifiziert als Währung, Formatierung NFPPREISE

        public LayoutParamsPositionSpiegel(   // GL_InitKonSpie #134ff
               PosNumberPrintStructure pnpStructure, PrintLayoutData pld,
               DruckParamsPositionSpiegel dp, int bieterCount, AvaResource resource)
               : base(pnpStructure, pld, dp, resource)
        {
            CompactLayout = dp.CompactLayout;
            PrintMittelMinMax = dp.PrintMittelMinMax;
            PrintTheoreticalMinPreis = dp.PrintTheoreticalMinPreis;
            PrintOnlyWesentliche = dp.PrintOnlyWesentliche;
            CalculatedPosWise = dp.CalculatePosWise; // #165

            // A third of WorkspaceWidth is passed as the width limit for one cell, and this must
            // run before BieterPreiseLayout reads BieterColWidth further down.
            BieterCellSize = InitBieterCellSize(pld, dp, WorkspaceWidth / 3);
            FontInfoPreis = dp.FPreis;
            FontInfoBestPreis = dp.FBestPreis;
            FontInfoMaxPreis = dp.FMaxPreis;
            MengeEinheitLayout = new LayoutParamsMengeEinheit(pld, dp, null, resource);
            Gesamt = new LayoutParamsSpiegelOverview(pld.BieterNames, pld.MaxPreis, dp, resource);
            StatsLayout = new LayoutParamsSpiegelStats(dp, pld.MaxPreis, resource); // #160ff, wieder verwendet #243; Änderungen in KBst #13

            // This is the width left over after the position number column, for example 1000 - 150
            // = 850; GetMaxBieterRowCount divides this leftover among the Bieter columns.
            SpiegelDataWidth = WorkspaceWidth - LengthFullPosNumber; // Maximale nutzbare Breite
            // Each label is measured in the standard font, in the first or second resource
            // language depending on PrintSecondLanguage.
            LengthNachlassAufschlag = PrintUtils.GetStringLength("+- " + resource.GetString("Zusammenstellung_Nachlass_Aufschlag", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), FontInfo.Font, 12, 4);
            LengthSummeNachlassAufschlag = PrintUtils.GetStringLength(resource.GetString("Zusammenstellung_SummeMitNachlass_Aufschlag", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), FontInfo.Font, 12, 4);
            // The page header range text is measured with "W" filled into its format placeholder.
            LengthBlatt = PrintUtils.GetStringLength(string.Format(resource.GetString("PageHeader_Bereich", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), "W"), FontInfo.Font, 12, 4);
            LengthRightHeaderInfo = PrintUtils.GetStringLength(resource.GetPreisbasisDateString(pld.PreisbasisDate, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), FontInfo.Font, 12, 4);

            // There is one column per Bieter, each BieterColWidth wide, using the price font and
            // the best-price and max-price fonts as alternatives.
            BieterPreiseLayout = new LayoutParamsMultiColumn(
                bieterCount, BieterColWidth, this,
                FontInfoPreis, new[] { FontInfoBestPreis, FontInfoMaxPreis });
            // A single header column is sized to the width of "WWWW" in the standard font.
            BieterPreiseHeaderLayout = new LayoutParamsMultiColumn(
                1, PrintUtils.GetStringLength("WWWW", FontInfo.Font, 12, 4),
                this,
                FontInfo, new[] { FontInfoBestPreis, FontInfoMaxPreis });
            ZusammenstellungLayout = new LayoutParamsZusammenstellung(dp, pld, resource);

            SwType = SpiegelSonderauswertungType.None;
            EhFilter = EinheitFilter.None;
            // These defaults mean that parameters which are not a Sonderauswertung leave the
            // filters off and the range strings empty.
            PreisbereichMin = PreisbereichMax = "";
            if (dp is DruckParamsPositionSpiegelSonderauswertung dpS)
            {
                FilterAbcOnlyA = dpS.FilterAbcOnlyA;
                // Every Sonderauswertung turns ABC grouping on, while the A-only filter is taken
                // from the parameters.
                PrintAbcGroup = true;
                SwType = dpS.SwType;
                EhFilter = dpS.EhFilter;
                // A zero bound counts as unset; with a minimum of 0 and a maximum of 500, only
                // PreisbereichMax is formatted with NfpPreise.
                if (SwType == SpiegelSonderauswertungType.Preisbereich &&
                    dpS.PreisbereichFilterMinPreis != 0m)
                    PreisbereichMin = ConvertUtils.DecimalToString(dpS.PreisbereichFilterMinPreis, dp.NfpPreise);
                if (SwType == SpiegelSonderauswertungType.Preisbereich &&
                    dpS.PreisbereichFilterMaxPreis != 0m)
                    PreisbereichMax = ConvertUtils.DecimalToString(dpS.PreisbereichFilterMaxPreis, dp.NfpPreise);
            }
        }

        /// <summary>
        /// Initializes bieter cell size (KonSpie.bas, function InitBieterCellSize).
        /// The result is needed to define the left border of the tables.
        /// </summary>
        public static Size InitBieterCellSize(PrintLayoutData pld, DruckParamsPositionSpiegel dp, int maxWidth)
        {
            // The same string, pld.MaxPreis formatted with NfpPreise, is measured in each of the
            // three price fonts, so the cell fits the largest price whichever font is used to
            // print it.
            var lengths = new List<int> {
                   PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FPreis.Font),
                   PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FMaxPreis.Font),
                   PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FBestPreis.Font)
            };
            // The standard font is included in the heights as well as the three price fonts.
            var heights = new[]
            {
                PrintUtils.GetStringHeight(dp.FStandard.Font),
                PrintUtils.GetStringHeight(dp.FPreis.Font),
                PrintUtils.GetStringHeight(dp.FMaxPreis.Font),
                PrintUtils.GetStringHeight(dp.FBestPreis.Font),
            }.ToList();

            return ReportUtils.InitCellSize(lengths, 0, maxWidth, heights);
        }

        /// <summary>
        /// This overload passes 0 as maxWidth and, when PrintAbcWeight is set, widens the cell to
        /// fit the sample "77,77% (A)"; a price cell 60 wide with a sample 75 wide becomes 75 wide,
        /// and the height is kept by the with expression.
        /// </summary>
        public static Size InitBieterCellSize(PrintLayoutData pld, DruckParamsPositionSpiegelSonderauswertung dp)
        {
            var lengthAbc = dp.PrintAbcWeight ? PrintUtils.GetStringLength("77,77% (A)", dp.FPreis.Font) : 0;
            var size = InitBieterCellSize(pld, dp, 0);
            return size with { Width = Math.Max(size.Width, lengthAbc) };
        }

        /// <summary>
        /// (KonStatC.frm, usercontrol_paint):
        /// Calculates maxBieterRowCount (witdh of the usercontrol for the bieteroverview)
        /// </summary>
        public static int GetMaxBieterRowCount(LanbeVio.DataTypes.Pos.PositionCollection positions,
            PrintLayoutData pld, DruckParamsPositionSpiegel sdp, AvaResource resource)
        {
            // Only positions that have a set unit and at least one quantity entry contribute; each
            // distinct group, Leistungsbuch and AuswertungsKennZeichen is collected once, checked
            // with List.Contains.
            var hg = new List<Hauptgruppe>(); var og = new List<Obergruppe>();
            var lb = new List<LanbeVio.DataTypes.Lb.Leistungsbuch>();
            var kz = new List<LanbeVio.DataTypes.Pos.Attributes.AuswertungsKennZeichen>();
            foreach (var pos in positions.Where(pos => pos.Einheit.IsSet() && pos.Menge.Entries.Count > 0))
            {
                if (pos.Hauptgruppe != null && !hg.Contains(pos.Hauptgruppe)) hg.Add(pos.Hauptgruppe);
                if (pos.Obergruppe != null && !og.Contains(pos.Obergruppe)) og.Add(pos.Obergruppe);
                if (pos.Leistungsbuch != null && !lb.Contains(pos.Leistungsbuch)) lb.Add(pos.Leistungsbuch);
                // Quantity entries whose CalcFilter is not an AuswertungsKennZeichen become null
                // through the as cast and are skipped.
                foreach (var kzX in pos.Menge.Entries.Select(e => e.CalcFilter as LanbeVio.DataTypes.Pos.Attributes.AuswertungsKennZeichen).ToList())
                    if (kzX != null && !kz.Contains(kzX)) kz.Add(kzX);
            };
            // A Bieter count of 0 is passed because only widths are read from this layout, never
            // its price columns.
            var layout = new LayoutParamsPositionSpiegel(new PosNumberPrintStructure(hg, og, lb, positions.Select(p => (LanbeVio.DataTypes.Pos.Text.TextIndexClass)p).ToList(), sdp.PrintOgUnited, null), pld, sdp, 0, resource);
            // GlobalWidth besser hier als beim Zeichnen an das WorkspaceWidth der Liste anpassen, sonst werden die Stammdaten verschmiert.
            layout.MengeEinheitLayout.SetLengthPrefix(og, kz, resource, sdp);
            // The Bieter column width is divided into what remains after the wider of the
            // statistics and quantity layouts and the header column, truncated; for example (850 -
            // max(200, 150) - 50) / 120 = 5.
            return (int)((double)(layout.SpiegelDataWidth - Math.Max(layout.StatsLayout.PageWidth, layout.MengeEinheitLayout.PageWidth) - layout.BieterPreiseHeaderLayout.PageWidth) / layout.BieterColWidth);
        }
    }
}

/*
 * Computes the column widths and cell size for laying out cost-estimate positions, from the print
 * parameters, layout data and localized resources. The constructor counts the price columns and
 * gets one cell size from InitKostenCellSize. That cell size feeds both the multi-column content
 * layout and the optional-position price line, so it has to be computed before either is built.
 * The constructor also measures the price-index text and the price-base text, and reserves room
 * for whichever is longer.
 */
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsPositionKosten : LayoutParamsPosition {
    public PrintFormatObject FontInfoPreis;
    public int LengthPreisInfo;
    public string WahlpositionPreisLine;
    public LayoutParamsMengeEinheit MengeEinheit;
    public LayoutParamsZusammenstellung ZusammenstellungLayout;
    public LayoutParamsMultiColumn KostenschaetzungContentLayout;
    public int ColCount;

    public Size KostenCellSize;

    public bool PrintPreisbasisDate;
    public bool HidePreisIndex;

    public LayoutParamsPositionKosten() { }

    public LayoutParamsPositionKosten(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionLvKosten dp, AvaResource resource) : base(pnpStructure, pld, dp, resource) {
        FontInfoPreis = dp.FPreis;
        // One column for the price itself, plus one for each enabled average, deviation and
        // minimum column. With average and minimum enabled, ColCount ends at 3.
        ColCount      = 1;

        if (dp.PrintAvgPreis) {
            ColCount++;
        }

        if (dp.PrintDevPreis) {
            ColCount++;
        }

        if (dp.PrintMinPreis) {
            ColCount++;
        }

        // When printing by cost groups with numbering, the running-number column is widened to fit
        // the cost-group structure number. Math.Max means it is never narrowed.
        if (dp.PrintByKgs && dp.PrintModeNummer != PrintContentNummerierung.NoNumber) {
            LengthLfdNr = Math.Max(LengthLfdNr, PrintUtils.GetStringLength(pnpStructure.StructureLfdNrKg, FontInfoPosNumber.Font));
        }

        KostenCellSize              = InitKostenCellSize(pld, dp, resource);
        MengeEinheit                = new LayoutParamsMengeEinheit(pld, dp, null, resource);
        ZusammenstellungLayout      = new LayoutParamsZusammenstellung(dp, pld, resource) {LengthTypeNumber = LengthFullPosNumber};
        KostenschaetzungContentLayout = new LayoutParamsMultiColumn(ColCount, KostenCellSize.Width, this, FontInfoPreis);
        WahlpositionPreisLine       = PreisleisteCalculation.GetStringLine(dp.WahlpospreisLeiste, KostenCellSize.Width, FontInfoPreis.Font);

        PrintPreisbasisDate = dp.PrintPreisbasis;
        HidePreisIndex      = dp.HidePreisindex;

        // Measured in the regular font. A hidden price index contributes zero width.
        int preisIndexStrLength = HidePreisIndex
            ? 0
            : PrintUtils.GetStringLength(DruckParamsPositionLvKosten.KostenschaetzungPreisIndexString(dp, pld.PreisIndexes, pld.PreisanteilNames), FontInfo.Font);

        int preisbasisStrLength = PrintPreisbasisDate
            ? PrintUtils.GetStringLength(resource.GetPreisbasisDateString(pld.PreisbasisDate, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), FontInfo.Font)
            : 0;

        // Reserves the longer of the two texts. With both switched off, LengthPreisInfo is 0.
        LengthPreisInfo = Math.Max(preisIndexStrLength, preisbasisStrLength);
    }

    /// <summary>
    /// Get the max size of all possible strings in the cell positions
    /// </summary>
    private static Size InitKostenCellSize(PrintLayoutData pld, DruckParamsPositionLvKosten dp, AvaResource resource) {
        // Width is the widest of the formatted maximum price in the price font and the enabled
        // column-header labels in the standard font. The labels are always taken in the first
        // language, and disabled columns add 0, so the price string is always a lower bound.
        int width = new[] {
            PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FPreis.Font),
            dp.PrintAvgPreis ? PrintUtils.GetStringLength(resource.GetString("ColHeader_Mittelpreis", PrintResourceLanguage.First), dp.FStandard.Font) : 0,
            dp.PrintDevPreis ? PrintUtils.GetStringLength(resource.GetString("ColHeader_Preisstreuung", PrintResourceLanguage.First), dp.FStandard.Font) : 0,
            dp.PrintMinPreis ? PrintUtils.GetStringLength(resource.GetString("ColHeader_Mindestpreis", PrintResourceLanguage.First), dp.FStandard.Font) : 0
        }.Max();

        // Height is the taller of the standard and price fonts, so text in either font fits the
        // cell.
        int height = new[] {
            PrintUtils.GetStringHeight(dp.FStandard.Font),
            PrintUtils.GetStringHeight(dp.FPreis.Font)
        }.Max();

        return new Size(width, height);
    }
}

/*
 * Sets up the layout for price-table positions. It counts the columns from the print flags and the
 * table type, computes one shared cell size, and builds the multi-column price layout from that
 * size. InitCellSize reads ColCount and WorkspaceWidth, so the column count must be final before
 * it runs. For estimated prices, the width of the price-index text is also reserved.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using Type = LanbeVio.DataTypes.Preis.Preistabelle.Type;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsPositionPreistabelle : LayoutParamsPosition {
    public          PrintFormatObject FontInfoPreis;
    public LayoutParamsMultiColumn PreisdataLayout;
    public int             LengthPreisIndexInfo;
    public int             ColCount;
    public Size            PreisCellSize;
    public bool            Schaetzpreise;

    public LayoutParamsPositionPreistabelle() { }

    public LayoutParamsPositionPreistabelle(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionPreistabelle dp, AvaResource resource) :
        base(pnpStructure, pld, dp, resource) {
        FontInfoPreis = dp.FPreis;
        // Example: printing 3 price shares gives 4 columns. Adding unit price, deviation and
        // minimum on an estimated-price table makes 7. Deviation and minimum count only for
        // estimated prices.
        ColCount      = dp.PrintPreisanteile ? pld.PaCount + 1 : 1;

        if (dp.PrintEinheitspreis)
            ColCount++;
        if (dp.Type == Type.Schaetzpreise) {
            if (dp.PrintDevPreis)
                ColCount++;
            if (dp.PrintMinPreis)
                ColCount++;
        }

        PreisCellSize           = InitCellSize(pld, dp, resource);
        PreisdataLayout         = new LayoutParamsMultiColumn(ColCount, PreisCellSize.Width, this, FontInfoPreis);
        LengthPreisIndexInfo    = dp.Type == Type.Schaetzpreise ? PrintUtils.GetStringLength(DruckParamsPositionLvKosten.KostenschaetzungPreisIndexString(dp, pld.PreisIndexes, pld.PreisanteilNames), FontInfo.Font) : 0;

        Schaetzpreise = dp.Type == Type.Schaetzpreise;
    }

    /// <summary>
    /// Candidate widths are the formatted maximum price and the unit label, all labels in the first
    /// language. Estimated prices add the average, deviation and minimum labels, which are measured
    /// even when those columns are off. Calculated prices add the unit-price label instead.
    /// </summary>
    private Size InitCellSize(PrintLayoutData pld, DruckParamsPositionPreistabelle dp, AvaResource resource) {
        //get max strings for all fields
        List<int> widths;
        
        ReadOnlySpan<int> tmpWidths =
        [
            PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FPreis.Font),
            PrintUtils.GetStringLength(resource.GetString("ColHeader_Einheit", PrintResourceLanguage.First), dp.FStandard.Font)
        ];
        
        if (dp.Type == Type.Schaetzpreise)
            widths =
            [
                .. tmpWidths,
                PrintUtils.GetStringLength(resource.GetString("ColHeader_Mittelpreis", PrintResourceLanguage.First), dp.FStandard.Font),
                PrintUtils.GetStringLength(resource.GetString("ColHeader_Preisstreuung", PrintResourceLanguage.First), dp.FStandard.Font),
                PrintUtils.GetStringLength(resource.GetString("ColHeader_Mindestpreis", PrintResourceLanguage.First), dp.FStandard.Font)
            ];
        else if (dp.Type == Type.KalkuliertePreise)
            widths =
            [
                .. tmpWidths,
                PrintUtils.GetStringLength(resource.GetString("ColHeader_Einheitspreis", PrintResourceLanguage.First), dp.FStandard.Font)
            ];
        else
            widths = [..tmpWidths];
        
        ReadOnlySpan<int> tmpHeights =
        [
            PrintUtils.GetStringHeight(dp.FStandard.Font),
            PrintUtils.GetStringHeight(dp.FPreis.Font)
        ];
        List<int> heights = [..tmpHeights];
        int       lfd     = 0;

        // Passes the candidate widths, the heights of both fonts and a per-column share of the
        // workspace to the shared helper. For example, 2000 / (7 + 3) gives a share of 200.
        return ReportUtils.InitCellSize(widths, lfd, WorkspaceWidth / (ColCount + 3), heights);
    }
}

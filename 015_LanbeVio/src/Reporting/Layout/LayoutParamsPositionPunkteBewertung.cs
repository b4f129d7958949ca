/*
 * Lays out the point-based evaluation print of bidders. Bidder and score columns have fixed
 * widths, and a comment column takes the remainder. Optional overview tables split the leftover
 * width evenly across the criteria, and value tables can be printed for award criteria. The
 * position-number parts are zeroed and SpacingX is set to 30 before any width is measured, because
 * the column widths add SpacingX. Overview tables appear only in PunkteAuswertung mode with the
 * matching flag set.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsPositionPunkteBewertung : LayoutParamsPosition {
    public PrintContentLangtext PrintModeLangtextEignung;
    public PrintContentLangtext PrintModeLangtextZuschlag;
    public int       CountEignungskriterien;
    public int       CountZulassungkriterien;

    public int       LengthBieter;
    public int       LengthContentEignung;
    public int       LengthContentZuschlag;
    public int       LengthContentZuschlag2;
    public int       LengthKommentarEignung;
    public int       LengthKommentarZuschlag;

    public bool             PrintOverviewEignung;
    public ColHeaderMode    PrintOverviewEignungColHeaderMode;
    public int              LengthOverviewColumnEignung;
    public int              LengthOverviewColumnEignungSumme;
    public bool             PrintEignungDetail;
    public bool             PrintOverviewZuschlag;
    public ColHeaderMode    PrintOverviewZuschlagColHeaderMode;
    public int              LengthOverviewColumnZuschlag;
    public int              LengthOverviewColumnZuschlagSumme;
    public bool             PrintZuschlagDetail;
    public bool             PrintZuschlagValueTables;
    public int              LengthValueTableKey;
    public int              LengthValueTableValue;
    public PrintFormatObject FontInfoBewertung;

    /// <summary>
    /// Zero when value tables are off. Otherwise key plus value width, which adds up to
    /// WorkspaceWidth because the key column is derived from it.
    /// </summary>
    public int LengthTableValueTable => PrintZuschlagValueTables ? LengthValueTableKey + LengthValueTableValue : 0;

    public LayoutParamsMengeEinheit MengeEinheitLayout;

    public LayoutParamsPositionPunkteBewertung(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, CalculatedSpiegel cs, PunkteKriterienMode mode, DruckParamsPositionPunkteBewertung dp, AvaResource resource)
        : base(pnpStructure, pld, dp, resource) {
        LengthLg               = 0;
        LengthUlg              = 0;
        LengthNrDot            = 0;
        LengthType             = 0;
        IndentLeft             = LengthFullPosNumber;

        // Long texts are either printed in full or not at all.
        PrintModeLangtextEignung = dp.PrintEignungskriterienLangtext ? PrintContentLangtext.FullLangtext : PrintContentLangtext.NoLangtext;
        PrintModeLangtextZuschlag = dp.PrintZuschlagskriterienLangtext ? PrintContentLangtext.FullLangtext : PrintContentLangtext.NoLangtext;

        SpacingY               = 0;
        SpacingX               = 30;

        FontInfoBewertung      = dp.FBewertung;

        MengeEinheitLayout     = new LayoutParamsMengeEinheit(pld, dp, null, resource);

        // A missing criteria list counts as zero criteria.
        CountEignungskriterien = cs.EignungsKriterien?.Count  ?? 0;
        CountZulassungkriterien   = cs.ZuschlagsKriterien?.Count ?? 0;

        // The bidder column fits the longest bidder name or its header, whichever is wider, plus
        // 30 of spacing. For example, names measuring 250 and a header of 180 give 280.
        LengthBieter           = Math.Max(PrintUtils.GetMaxLengthFromListOfString(BieterNames, FontInfoStichwort.Font), PrintUtils.GetStringLength(resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;
        // The score column is sized to the sample text or its header, whichever is wider, plus
        // spacing.
        LengthContentEignung   = Math.Max(PrintUtils.GetStringLength("XXX",                                                                FontInfoBewertung.Font), PrintUtils.GetStringLength(
                                                                                                                                                                                resource.GetString(
                                                                                                                                                                                    "ColHeader_Punkte_Eignung",
                                                                                                                                                                                    PrintResourceLanguage.First), FontInfo.Font))     + SpacingX;
        // The comment column takes what remains of the workspace after the position number, bidder
        // and score columns.
        LengthKommentarEignung = WorkspaceWidth - LengthFullPosNumber - LengthBieter - LengthContentEignung;
        LengthContentZuschlag  = Math.Max(PrintUtils.GetStringLength("100.00", FontInfoBewertung.Font), PrintUtils.GetStringLength(resource.GetString("ColHeader_Punkte_Zuschlag",  PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;
        LengthContentZuschlag2 = Math.Max(PrintUtils.GetStringLength("100.00", FontInfoBewertung.Font), PrintUtils.GetStringLength(resource.GetString("ColHeader_Punkte_Zuschlag2", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;
        // Award criteria have two score columns, so both are subtracted before the comment column
        // gets the rest.
        LengthKommentarZuschlag = WorkspaceWidth - LengthFullPosNumber - LengthBieter - LengthContentZuschlag - LengthContentZuschlag2;

        PrintOverviewEignung         = mode == PunkteKriterienMode.PunkteAuswertung && dp.PrintOverviewEignung;

        if (PrintOverviewEignung) {
            PrintOverviewEignungColHeaderMode = dp.PrintOverviewEignungHeaderMode;
            if (dp.PrintOverviewEignungSumCol) {
                // The sum column is reserved only when requested, and its header is measured in
                // bold. Otherwise it stays 0, and the criteria columns share its space.
                LengthOverviewColumnEignungSumme = Math.Max(
                        PrintUtils.GetStringLength("XXX", FontInfoBewertung.Font),
                        PrintUtils.GetStringLength(
                            resource.GetString("Punktebewertung_Summe_Eignung", PrintResourceLanguage.First),
                            new Font(FontInfo.Font, FontStyle.Bold))
                    ) + SpacingX;
            }
            // Leftover width is split evenly by integer division. For example, (2000 − 280 − 130 −
            // 30) / 4 = 390. With no criteria the column width stays 0 and no division takes
            // place.
            if (CountEignungskriterien != 0)
                LengthOverviewColumnEignung      = (WorkspaceWidth - LengthBieter - LengthOverviewColumnEignungSumme - SpacingX) / CountEignungskriterien;
            PrintEignungDetail         = dp.PrintDetailEignung;
        }

        PrintOverviewZuschlag        = mode == PunkteKriterienMode.PunkteAuswertung && dp.PrintOverviewZuschlag;

        if (PrintOverviewZuschlag) {
            PrintOverviewZuschlagColHeaderMode = dp.PrintOverviewZuschlagHeaderMode;
            // Unlike the suitability overview, the award overview always reserves a sum column.
            LengthOverviewColumnZuschlagSumme = Math.Max(
                                                   PrintUtils.GetStringLength("100.00 ", FontInfoBewertung.Font),
                                                   PrintUtils.GetStringLength(
                                                                              resource.GetString("Punktebewertung_Summe_Zuschlag", PrintResourceLanguage.First),
                                                                              new Font(FontInfo.Font, FontStyle.Bold))
                                               ) + SpacingX;
            if (CountZulassungkriterien != 0)
            LengthOverviewColumnZuschlag      = (WorkspaceWidth - LengthBieter - LengthOverviewColumnZuschlagSumme - SpacingX) / CountZulassungkriterien;
        }
        if (dp.PrintZuschlagskriterien) {
            PrintZuschlagDetail    = dp.PrintDetailZuschlag;
            PrintZuschlagValueTables = dp.PrintZuschlagskriterienValueTable;
            // The value column is twice the measured width of 100 formatted with the quantity
            // format. The key column takes the rest of the workspace.
            LengthValueTableValue  = PrintUtils.GetStringLength150(ConvertUtils.DecimalToString(new decimal(100), dp.NfpMengen, 2), FontInfoStichwort.Font) * 2;
            LengthValueTableKey    = WorkspaceWidth - LengthValueTableValue;
        }
    }
}

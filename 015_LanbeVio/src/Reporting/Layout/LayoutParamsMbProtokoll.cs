/*
 * Computes the column widths for a protocol table with number, AKZ, type, result, unit, Var, Lz,
 * price, comment and content columns. One constructor embeds the table inside a position layout:
 * it takes the width left over from that layout's quantity and price blocks. The other constructor
 * measures each column from the widest value in PrintLayoutData and from its localized header
 * text. In both, the content column gets whatever width remains, so every other width has to be
 * set before LengthContent is computed.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using System;
using System.Drawing;
using System.Linq;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsMbProtokoll : LayoutParams
{
    public bool PrintSignatureLine;

    public PrintFormatObject FontInfoTitelsatz;
    public PrintFormatObject FontInfoContent;
    public PrintFormatObject FontInfoKommentar;
    public PrintFormatObject FontInfoStichwort;
    public PrintFormatObject FontInfoSumme;

    public PrintFormatObject FontInfoContentCorrection;
    public PrintFormatObject FontInfoKommentarCorrection;
    public PrintFormatObject FontInfoStichwortCorrection;
    public PrintFormatObject FontInfoSummeCorrection;

    public PrintFormatObject FontInfoPreis;

    public int HeightContent => PrintUtils.GetStringHeight(FontInfoContent.Font);

    public int LengthNumber;
    public int LengthAkz;
    public int LengthTyp;
    public int LengthComment;
    public int LengthContent;
    public int LengthErgebnis;
    public int LengthEinheit;
    public int LengthPreis;
    public int LengthLz;
    public int LengthVar;
    public int LengthSignatureCell;

    public bool PageBreakBeforeTitle;

    public PrintEnums.PrintFormatGeschuetzterUmbruch PrintFormatUmbruch;

    public bool PrintHeadlineKollaudierung;
    public bool PrintHeadlineSummenliste;

    public PrintEnums.MbProtocolMode Mode;

    public Color BgColorTitel;
    public Color BgColorPosition;
    public Color BgColorSum;

    public LayoutParamsMbProtokoll()
    {
        //Parameterless constructor for XmlSerializer
    }

    /// <summary>
    /// Margins are zeroed, and the Number, Einheit and Var columns are set to 0 so they take no
    /// width in this layout.
    /// </summary>
    public LayoutParamsMbProtokoll(PrintLayoutData pld, LayoutParamsPositionLv layoutLv) : base(layoutLv)
    {
        MarginLeft = MarginRight = MarginTop = MarginBottom = 0;

        FontInfoContent = layoutLv.FontInfoLangtext;
        FontInfoKommentar = layoutLv.FontInfoKommentar;
        FontInfoSumme = layoutLv.FontInfoMengeEinheit;

        Mode = PrintEnums.MbProtocolMode.Position;
        PrintFormatUmbruch = layoutLv.PrintFormatUmbruch;

        LengthNumber = 0;
        // Type widths are measured with the 150 variant and get 6 extra units; AKZ and result use
        // the 125 variant.
        LengthTyp = PrintUtils.GetMaxLengthFromListOfString150(pld.MbTyp, FontInfoContent.Font) + 6;
        LengthAkz = PrintUtils.GetMaxLengthFromListOfString125(pld.MbAkz, FontInfoContent.Font);

        LengthErgebnis = PrintUtils.GetMaxLengthFromListOfString125(pld.MbErgebnis, FontInfoContent.Font);
        LengthEinheit = 0;
        LengthVar = 0;

        // The page width is the position workspace minus the quantity/unit and price bar widths,
        // with the quantity width added back. It is assigned before LengthContent is derived from
        // WorkspaceWidth.
        PageWidth = (layoutLv.WorkspaceWidth - layoutLv.MengeEinheit.WorkspaceWidth - layoutLv.LayoutParamsPreisleiste.WorkspaceWidth + layoutLv.MengeEinheit.LengthMenge);
        LengthContent = WorkspaceWidth - LengthNumber - LengthTyp - LengthAkz - LengthErgebnis - LengthEinheit - LengthVar;
    }

    public LayoutParamsMbProtokoll(PrintLayoutData pld, DruckParamsMbProtocol dp, AvaResource resource) : base(dp, resource)
    {
        // The property pattern is true only for DruckParamsAusmassblatt with PrintSignatureLine
        // set; every other parameter type gives false.
        PrintSignatureLine = dp is DruckParamsAusmassblatt { PrintSignatureLine: true };

        PageBreakBeforeTitle = dp.PageBreakTitelsatz;
        PrintFormatUmbruch = dp.PrintFormatUmbruch;

        FontInfoTitelsatz = dp.FTitelsatz;

        FontInfoContent = dp.FContent;
        FontInfoKommentar = dp.FKommentar;
        FontInfoStichwort = dp.FStichwort;
        FontInfoSumme = dp.FSum;

        FontInfoContentCorrection = dp.FContentCorrection;
        FontInfoKommentarCorrection = dp.FKommentarCorrection;
        FontInfoStichwortCorrection = dp.FStichwortCorrection;
        FontInfoSummeCorrection = dp.FSumCorrection;

        FontInfoPreis = dp.FPreis;

        Mode = dp.Mode;
        // A fixed vertical spacing of 20 replaces whatever the base constructor set.
        SpacingY = 20;

        // The wider of two widths: the longest number plus SpacingX, or the header label. The
        // label is PosNr in Position and Sum mode and LfdNr otherwise.
        LengthNumber =
            Math.Max(PrintUtils.GetMaxLengthFromListOfString125(pld.MbNum, FontInfoContent.Font) + SpacingX,
                     dp.Mode == PrintEnums.MbProtocolMode.Position || dp.Mode == PrintEnums.MbProtocolMode.Sum ?
                        PrintUtils.GetStringLength125(resource.GetString("ColHeader_PosNr"), FontInfo.Font) :
                        PrintUtils.GetStringLength125(resource.GetString("ColHeader_LfdNr"), FontInfo.Font));

        LengthAkz = PrintUtils.GetMaxLengthFromListOfString125(pld.MbAkz, FontInfoContent.Font);
        // The header width applies only when some AKZ value has a width; an empty AKZ column stays
        // 0 and takes no space.
        if (LengthAkz > 0)
        {
            LengthAkz = Math.Max(LengthAkz, PrintUtils.GetStringLength125(resource.GetString("ColHeader_AKZ"), FontInfo.Font));
        }

        LengthTyp =
            Math.Max(PrintUtils.GetMaxLengthFromListOfString150(pld.MbTyp, FontInfoContent.Font),
                     PrintUtils.GetStringLength125(resource.GetString("ColHeader_TypMb"), FontInfo.Font));

        // Results are measured in both the content and the sum font, and the widest of those two
        // and the header wins.
        LengthErgebnis =
            Math.Max(Math.Max(PrintUtils.GetMaxLengthFromListOfString125(pld.MbErgebnis, FontInfoContent.Font),
                              PrintUtils.GetMaxLengthFromListOfString125(pld.MbErgebnis, FontInfoSumme.Font)),
                     PrintUtils.GetStringLength125(resource.GetString("ColHeader_Ergebnis"), FontInfo.Font));

        LengthEinheit = 0;
        // The unit column exists only when at least one unit text is non-empty.
        if (pld.MbEh.Any(m => !string.IsNullOrEmpty(m)))
        {
            LengthEinheit =
                Math.Max(PrintUtils.GetMaxLengthFromListOfString150(pld.MbEh, FontInfoContent.Font),
                         PrintUtils.GetStringLength125(resource.GetString("ColHeader_EinheitMb"), FontInfo.Font));
        }

        // In Sum mode LengthVar keeps its default of 0.
        if (dp.Mode != PrintEnums.MbProtocolMode.Sum)
        {
            LengthVar =
                Math.Max(PrintUtils.GetMaxLengthFromListOfString125(pld.MbVar, FontInfoContent.Font) + 12,
                         PrintUtils.GetStringLength125(resource.GetString("ColHeader_VarMb"), FontInfo.Font));
        }

        LengthLz = PrintUtils.GetMaxLengthFromListOfString125(pld.MbLz, FontInfoContent.Font);

        // A price column is sized only when prices are requested, the mode is Position or Number,
        // and the maximum price is non-zero. Its width is that of the formatted maximum price.
        if (dp.PrintPreise && (dp.Mode == PrintEnums.MbProtocolMode.Position || dp.Mode == PrintEnums.MbProtocolMode.Number) && pld.MaxPreis != decimal.Zero)
        {
            LengthPreis = PrintUtils.GetStringLength125(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise, 2), FontInfoPreis.Font);
        }

        // Example: with a workspace of 2000 and the other columns summing to 1200, content gets
        // 800. With formula comments on, the comment column takes 200 and content keeps 600.
        LengthContent = WorkspaceWidth - LengthNumber - LengthAkz - LengthTyp - LengthErgebnis - LengthEinheit - LengthPreis - LengthLz - LengthVar;
        LengthComment = 0;
        // The signature cell is always a quarter of the workspace, whatever the other columns use.
        LengthSignatureCell = WorkspaceWidth / 4;
        if (dp.PrintFormelKommentare)
        {
            LengthComment = LengthContent / 4;
            LengthContent -= LengthComment;
        }

        BgColorTitel = dp.BgColorTitel;
        BgColorPosition = dp.BgColorPosition;
        BgColorSum = dp.BgColorSum;

        // Both headline flags stay false for any parameter type other than
        // DruckParamsAusmassblatt.
        if (dp is DruckParamsAusmassblatt dpAusmassblatt)
        {
            PrintHeadlineKollaudierung = dpAusmassblatt.PrintHeadlineTitle && dp.Mode == PrintEnums.MbProtocolMode.Number && dpAusmassblatt.MengenMode == PrintEnums.AusmassblattMengenMode.All;
            PrintHeadlineSummenliste = dpAusmassblatt.PrintHeadlineTitle && dp.Mode == PrintEnums.MbProtocolMode.Sum;
        }
    }
}

/*
 * Computes the layout of an invoice summary sheet: the fonts, the horizontal positions of two
 * price columns, and flags that decide which blocks are printed. The sum column is placed against
 * the right edge of the workspace and the component column to its left, and captions fill the
 * remaining width. Block flags come partly from dp and partly from pld. For an Einzelrechnung the
 * order-sum and previous-amount blocks are forced off.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using System.Drawing;
using static LanbeVio.Logics.ConvertUtils;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.Layout;

[Serializable]
public class LayoutParamsRechnungSummenblatt : LayoutParams
{
    public AbreHeaderLayout AbreHeader;

    public PrintFormatObject FontInfoBold;
    public PrintFormatObject FontInfoPreis;
    public PrintFormatObject FontInfoPreisBold;
    public PrintFormatObject FontInfoPreisOriginal;

    public int LengthPriceLine;
    public int OffsetSumPriceLine;
    public int OffsetComponentPriceLine;
    public int SpacingBetweenPriceLine;

    public int LengthCaption;
    public int LengthCaptionSubset;
    public int OffsetCaptionSubset;

    public int HeightPreisLine;
    public int LengthCurrency;

    //Weiteres Layout
    public bool PrintAuftragssummen;
    public bool PrintAuftragssummenNetto;
    public AuftragssummeDisplayMode AuftragsSumDisplay;

    public bool PrintAufschlagNetto;
    public bool PrintRuecklass;
    public bool RuecklassNetto;
    public bool PrintBisherigeRechnungsbetraege;
    public bool PrintBisherigeRechnungsbetraegeNetto;
    public bool PrintBisherigeRechnungsbetraegeComponents;
    public bool PrintAufschlagBrutto;
    public bool PrintSicherstellung;
    public bool PrintSkonto;
    public bool PrintSkontoOverview;
    public bool PrintSkontoExplanation;

    public bool PrintSchlusstext;
    public bool PrintSchlusstextPageBreak;

    //Farben
    public System.Drawing.Color BgColorAuftragssumme;
    public System.Drawing.Color BgColorAngewiesen;
    public System.Drawing.Color BgColorNettoAufAbschlag;
    public System.Drawing.Color BgColorBruttoAufAbschlag;
    public System.Drawing.Color BgColorSkonto;

    public LayoutParamsRechnungSummenblatt()
    { }

    public LayoutParamsRechnungSummenblatt(PrintLayoutDataAbre pld, DruckParamsPositionAbrechnung dp, AvaResourceAbre resource)
        : base(dp, resource)
    {
        AbreHeader = new AbreHeaderLayout(pld, WorkspaceWidth, dp, resource);

        PrintHeaderTextblock = pld.Rechnung.HeaderTextblock.PrintOnSumSheet;
        // The right text block is measured with FontInfo as the base constructor left it, because
        // FontInfo is reassigned to dp.FStandard only afterwards.
        LengthTextblockRight = PrintUtils.GetMaxLengthFromListOfString(pld.Rechnung.HeaderTextblock.HeaderTextblockRight, FontInfo.Font);
        LengthTextblockLeft = WorkspaceWidth - LengthTextblockRight;

        //Schriftarten
        FontInfo = dp.FStandard;
        // Bold variant of the standard font, keeping its color.
        FontInfoBold = new PrintFormatObject("Standard fett", new Font(dp.FStandard.Font, FontStyle.Bold), dp.FStandard.Color, 10, 10, 6, 3, 2);
        FontInfoPreis = dp.FPreis;
        FontInfoPreisBold = new PrintFormatObject("Preis fett", new Font(dp.FPreis.Font, FontStyle.Bold), dp.FPreis.Color, 10, 10, 6, 3, 2);
        FontInfoPreisOriginal = dp.FPreisOriginal;

        //Preisleisten
        HeightPreisLine = PrintUtils.GetStringHeight(FontInfoPreis.Font);
        LengthCurrency = PrintUtils.GetStringLength(dp.CurrencyPrint, FontInfoPreis.Font);
        // Price width is that of the formatted larger of 10000 and pld.MaxPreis, so it is never
        // narrower than 10000 in this format.
        LengthPriceLine = PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(10000, pld.MaxPreis), dp.NfpPreise), FontInfoPreis.Font);

        // The gap between the two price columns equals one price width.
        SpacingBetweenPriceLine = LengthPriceLine;

        // Example: WorkspaceWidth 1000, LengthPriceLine 120, LengthCurrency 30, SpacingX 10 give
        // OffsetSumPriceLine 840. OffsetComponentPriceLine is then 840-120-120-30-10 = 560,
        // LengthCaption 550, OffsetCaptionSubset 60 and LengthCaptionSubset 490.
        OffsetSumPriceLine = WorkspaceWidth - LengthPriceLine - LengthCurrency - SpacingX;

        OffsetComponentPriceLine = OffsetSumPriceLine - SpacingBetweenPriceLine - LengthPriceLine - LengthCurrency - SpacingX;

        OffsetCaptionSubset = LengthPriceLine / 2;

        //Beschriftungsblöcke ohne Leisten
        LengthCaption = OffsetComponentPriceLine - SpacingX;
        LengthCaptionSubset = LengthCaption - OffsetCaptionSubset;



        //Standard Settings aus DruckparameterMngr einlesen
        if (pld.Rechnung is Einzelrechnung) //Auftragsrechnungen werden immer ohne Summenblock und Angewiesene gedruckt!
        {
            // Only these three flags are set here. PrintAuftragssummenNetto, AuftragsSumDisplay
            // and PrintBisherigeRechnungsbetraegeNetto keep their default values.
            PrintAuftragssummen = false;
            PrintBisherigeRechnungsbetraege = false;
            PrintBisherigeRechnungsbetraegeComponents = false;
        }
        else
        {
            PrintAuftragssummen = dp.PrintAuftragssumme;
            PrintAuftragssummenNetto = dp.PrintAuftragssummeNetto;
            AuftragsSumDisplay = dp.AuftragsSumDisplay; 
            // Every invoice that is not an Einzelrechnung shows previous amounts, without a dp
            // switch.
            PrintBisherigeRechnungsbetraege = true;
            PrintBisherigeRechnungsbetraegeComponents = dp.PrintAngewiesenComponents;
            PrintBisherigeRechnungsbetraegeNetto = dp.PrintNettoSummeAngewiesen;
        }

        // Surcharge and discount blocks follow the layout data, not dp.
        PrintAufschlagNetto = pld.AufschlagAbschlagNetto;
        PrintAufschlagBrutto = pld.AufschlagAbschlagBrutto;

        PrintSchlusstext = dp.PrintSchlusstext;
        PrintSchlusstextPageBreak = dp.PrintSchlusstextPageBreak;

        PrintSkonto = pld.PrintSkonto;
        PrintSkontoOverview = dp.PrintSkontoAufteilung;
        PrintSkontoExplanation = pld.PrintSkontoExplanation;
        PrintSicherstellung = pld.PrintSicherstellung;

        PrintRuecklass = pld.PrintRuecklass;
        RuecklassNetto = pld.RuecklassNetto;

        //Farbe
        BgColorAuftragssumme = dp.BgColorAuftragssumme;
        BgColorAngewiesen = dp.BgColorAngewiesen;
        BgColorNettoAufAbschlag = dp.BgColorNettoAufAbschlag;
        BgColorBruttoAufAbschlag = dp.BgColorBruttoAufAbschlag;
        BgColorSkonto = dp.BgColorSkonto;
    }
}

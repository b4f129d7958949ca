/*
 * Holds the layout of the invoice position printout. The constructor copies print options, sizes
 * the optional Leistungsteil column, builds the header row layout and splits the header textblock.
 * It also decides how many price-share columns appear and takes the price bar width and price line
 * height from a summary layout. That summary layout has to exist before the three multi-column
 * layouts built on its width. The Umrechnungsprozente overview table gets fixed fractions of the
 * workspace width.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.Layout
{
    public class LayoutParamsPositionRechnung : LayoutParamsPosition
    {
        public readonly LayoutParamsMultiColumn TitleMengePreisColumnHeader;

        public readonly LayoutParamsMultiColumn TitleMengePreisColumn;

        public readonly LayoutParamsMultiColumn TitleMengePreisColumnOriginal;

        public AbreHeaderLayout AbreHeader;

        public LayoutParamsZusammenstellungRechnung Zusammenstellung;

        public PrintFormatObject FontInfoPreis;

        public PrintFormatObject FontInfoPreisOriginal;

        public bool PrintOriginalValues;

        public bool CompactLayout;

        public bool PrintEndZusammenstellung;

        public int LengthPreisleiste;

        public int PreisanteilColCount;

        public RechnungPosPricePrintMode PosPricePrintMode;

        public bool PrintLeistungsteil;

        public int LengthLeistungsteil;

        public int HeaderRowCount;

        public bool PrintUmrechnungsprozenteOverview;

        public PreisanteilNames PaNames;

        public int LengthUrpPp;

        public int LengthUrpLt;

        public int LengthUrpPa;

        public int LengthUrpLz;

        public int HeightPreisLine;

        /// <summary>
        /// The price-share column is counted twice, so the parts add up to about the full width: at
        /// 600 this is 100 + 100 + 2 x 100 + 200 = 600. Integer division can lose a little; e.g.
        /// 601 still gives 600.
        /// </summary>
        public int LengthTableUrOverview => LengthUrpPp + LengthUrpLt + 2 * LengthUrpPa + LengthUrpLz;

        public override int LengthStichwort
        {
            get
            {
                // Keyword width is what the position number and Leistungsteil leave, less the
                // header columns in compact layout. It is floored at 100, then halved minus
                // SpacingX when the second language sits beside the first; e.g. 700 - 150 - 40 -
                // 300 = 210. In compact mode this needs TitleMengePreisColumnHeader, so it is only
                // usable once the constructor has built it.
                int stichwortLength = WorkspaceWidth - LengthFullPosNumber - LengthLeistungsteil;
                if (CompactLayout)
                {
                    stichwortLength = WorkspaceWidth - LengthFullPosNumber - LengthLeistungsteil - TitleMengePreisColumnHeader.WorkspaceWidth;
                }
                if (stichwortLength < 100)
                {
                    stichwortLength = 100;
                }
                if (PrintSecondLanguage && PrintSecondLanguageHorizontal)
                {
                    return stichwortLength / 2 - SpacingX;
                }
                return stichwortLength;
            }
        }

        public LayoutParamsPositionRechnung(PrintLayoutDataAbre pld, PosNumberPrintStructure pnpStructure, DruckParamsPositionAbrechnung dp, AvaResourceAbre resource)
            : base(pnpStructure, pld, dp, resource)
        {
            FontInfoPreis = dp.FPreis;
            FontInfoPreisOriginal = dp.FPreisOriginal;
            PrintOriginalValues = dp.PrintOriginalValues;
            CompactLayout = dp.CompactLayout;
            PrintPositionen = dp.PrintModeRechnung != RechnungPrintMode.OnlySumSheet;
            PrintMenge = true;
            PrintGroupHeadlines = dp.PrintGroupHeadlines;
            PrintEndSumme = dp.SettingsEndZus.PrintEndSumme;
            PrintEndZusammenstellung = dp.SettingsEndZus.PrintEndSumme;
            HeaderRowCount = 5;
            PrintLeistungsteil = dp.PrintLeistungsteil;
            LengthLeistungsteil = 0;
            LengthPv = 0;
            LengthZz = 0;
            if (PrintLeistungsteil)
            {
                // The Leistungsteil width is the larger of its column heading and a fixed
                // two-character sample in the position-number font.
                LengthLeistungsteil = Math.Max(PrintUtils.GetStringLength(resource.GetString("ColHeader_Leistungsteil"), dp.FStandard.Font), PrintUtils.GetStringLength125("77", dp.FPositionsnummer.Font));
            }
            // The header layout is sized against the same workspace width as the positions.
            AbreHeader = new AbreHeaderLayout(pld, WorkspaceWidth, dp, resource);
            PrintHeaderTextblock = pld.Rechnung.HeaderTextblock.PrintOnNormalPage;
            LengthTextblockRight = PrintUtils.GetMaxLengthFromListOfString(pld.Rechnung.HeaderTextblock.HeaderTextblockRight, FontInfo.Font);
            // The left textblock takes whatever the widest right-hand line leaves.
            LengthTextblockLeft = WorkspaceWidth - LengthTextblockRight;
            // Price-share columns appear only when enabled and when there is more than one price
            // share; with PaCount 1 the count is forced to 0.
            PreisanteilColCount = (dp.PrintPreisanteile ? pld.PaCount : 0);
            PosPricePrintMode = dp.PrintModePosPrice;
            if (pld.PaCount == 1)
            {
                PreisanteilColCount = 0;
            }
            Zusammenstellung = new LayoutParamsZusammenstellungRechnung(dp, pld, resource);
            HeightPreisLine = Zusammenstellung.HeightPreisLine;
            LengthPreisleiste = Zusammenstellung.LengthPreisleiste;
            // Header rows get two columns beyond the price shares and position rows get four, all
            // sharing LengthPreisleiste. These calls pass this before the constructor finishes, so
            // fields set further down are not yet filled.
            TitleMengePreisColumnHeader = new LayoutParamsMultiColumn(PreisanteilColCount + 2, LengthPreisleiste, this, FontInfo);
            TitleMengePreisColumn = new LayoutParamsMultiColumn(PreisanteilColCount + 4, LengthPreisleiste, this, FontInfoPreis);
            TitleMengePreisColumnOriginal = new LayoutParamsMultiColumn(PreisanteilColCount + 4, LengthPreisleiste, this, FontInfoPreisOriginal);
            // The overview prints only with the option set, variable prices, and a print mode
            // other than sum-sheet-only.
            PrintUmrechnungsprozenteOverview = (dp.PrintUmrechnungsprozenteOverview && pld.VariablePrices && dp.PrintModeRechnung != RechnungPrintMode.OnlySumSheet);
            PaNames = pld.PaNames;
            LengthUrpPp = WorkspaceWidth / 6;
            LengthUrpLt = WorkspaceWidth / 6;
            LengthUrpPa = WorkspaceWidth / 6;
            LengthUrpLz = WorkspaceWidth / 3;
        }
    }
}

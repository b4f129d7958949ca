/*
 * Sizes the closing summary (Zusammenstellung) of a printout from the print parameters and the
 * layout data. It first sets shared defaults, then adjusts the price font, the price column and
 * the Nachlass switches according to the concrete type of the print parameters. The type-number
 * column, sum captions and heights come after that. The Ausschreibung and Angebot branches also
 * widen pld.MaxZusPos, which is shared layout data, before it is measured.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using System;
using System.Drawing;
using System.Collections.Generic;
using PrintResourceLanguage = LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage;

namespace LanbeVio.Reporting.Layout
{
    [Serializable]
    public class LayoutParamsZusammenstellung : LayoutParams
    {
        public int LengthTypeNumber;

        public bool PrintSkonto;

        public bool PrintSkontoVonNetto;

        public bool PrintSkontoText;

        public bool PrintTax;

        public bool PageBreakEndZusammenstellung;

        public bool ExtraPaCol;

        public PrintFormatObject FontInfoStichwort;

        public PrintFormatObject FontInfoPosNumber;

        public PrintFormatObject? FontInfoPreis;

        public int LengthCurrency;

        public int LengthPreisleiste;

        public int LengthTaxTitle;

        public int LengthGesamtsummeTitle;

        public bool IsPreisleiste;

        public int LengthSumme;

        public int LengthNachlassCaption;

        public int LengthNachlassCaptionPercent;

        public string PositionspreisPreisLine;

        public bool PrintHgNachlass, PrintOgNachlass, PrintLgNachlass, PrintUlgNachlass;

        public int LevelIndentRight, LevelIndentLeft;

        public bool SpacingAfterNachlass;

        public int HeightPreis;

        public int HeightStichwort;

        public int PreisanteilCount;

        public bool PrintMultiColHeader;
        public int MultiColRowHeaderCount;
        public int LengthMultiColRowHeader;

        /// <summary>
        /// The price line is at least one standard line tall. When no price font was set,
        /// HeightPreis stays 0 and this falls back to HeightStandardLine.
        /// </summary>
        public virtual int HeightPreisLine
        {
            get { return Math.Max(this.HeightPreis, this.HeightStandardLine); }
        }

        /// <summary>
        /// The taller of a keyword line and a price line.
        /// </summary>
        public int HeightPreisStichwortLine
        {
            get
            {
                return Math.Max(this.HeightStichwort, this.HeightPreisLine);
            }
        }        

        /// <summary>
        /// this constructor simply instantiates an Object of this Type with no meaningful Values
        /// </summary>
        public LayoutParamsZusammenstellung()
        {
        }

        /// <summary>
        /// calculates all the Values present in this in the context of the Parameters
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="pld"></param>
        /// <param name="resource"></param>
        public LayoutParamsZusammenstellung(DruckParamsPosition dp, PrintLayoutData pld, AvaResource resource)
            : base(dp, resource)
        {
            // Skonto prints only when the setting is on and the layout data reports that a Skonto
            // exists. The Skonto text follows the same result.
            this.PrintSkonto = dp.SettingsEndZus.PrintSkonto && pld.SkontoExists;
            this.PrintSkontoText = this.PrintSkonto;
            this.PrintSkontoVonNetto = dp.SettingsEndZus.PrintSkontoVonNetto;
            this.PrintTax = dp.SettingsEndZus.PrintTax;
            this.PageBreakEndZusammenstellung = dp.SettingsEndZus.PageBreakEndZusammenstellung;
            // Default spacings. The Ausschreibung branch raises SpacingY to 25.
            this.SpacingX = 20;
            this.SpacingY = 10;

            this.SpacingAfterNachlass = false;
            this.FontInfoStichwort = dp.FStichwort;
            this.FontInfoPosNumber = dp.FPositionsnummer;
            // Defaults for every type. IsPreisleiste stays true and the four Nachlass switches
            // keep their values unless a branch below replaces them.
            this.IsPreisleiste = true;
            this.PrintHgNachlass = true;
            this.PrintOgNachlass = true;
            this.PrintLgNachlass = true;
            this.PrintUlgNachlass = true;
            this.PreisanteilCount = pld.PaCount;
            // Each hierarchy level label plus " 00" serves as a sample row header. The widest one
            // is added to MaxZusPos in two of the branches.
            List<string> rowHeaderStrings = new List<string>() { resource.GetString("PosNr_HG", PrintResourceLanguage.First) + " 00", resource.GetString("PosNr_OG", PrintResourceLanguage.First) + " 00", resource.GetString("PosNr_LG", PrintResourceLanguage.First) + " 00", resource.GetString("PosNr_ULG", PrintResourceLanguage.First) + " 00" };
            // The default row-header width is four "W" characters. Only the Spiegel branch
            // replaces it.
            this.LengthMultiColRowHeader = PrintUtils.GetStringLength("WWWW", this.FontInfo.Font, 12, 4);
            this.PrintMultiColHeader = false;
            this.ExtraPaCol = false;

            // Only the first matching type applies. For any other type FontInfoPreis stays null,
            // and the constructor returns before the currency and price measurements.
            if (dp is DruckParamsPositionLvAusschreibung)
            {
                var ausgabe = dp as DruckParamsPositionLvAusschreibung;
                SpacingY = 25;
                this.FontInfoPreis = ausgabe.FPreisleiste;
                this.LengthPreisleiste = PreisleisteCalculation.GetDotPartLength(this.FontInfoPreis.Font);
                // Builds the dotted price line from the Positionspreis template and the dot-part
                // length of the price-line font.
                this.PositionspreisPreisLine = PreisleisteCalculation.GetStringLine(ausgabe.PositionspreisLeiste, this.LengthPreisleiste, this.FontInfoPreis.Font);
                this.PrintHgNachlass = ausgabe.PrintHgNachlass;
                this.PrintOgNachlass = ausgabe.PrintOgNachlass;
                this.PrintLgNachlass = ausgabe.PrintLgNachlass;
                this.PrintUlgNachlass = ausgabe.PrintUlgNachlass;
                // The Nachlass captions use the second resource language when PrintSecondLanguage
                // is set.
                this.LengthNachlassCaption = PrintUtils.GetStringLength(resource.GetString("Zusammenstellung_SummeMitNachlass_Aufschlag", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), this.FontInfo.Font, 12, 4);
                this.LengthNachlassCaptionPercent = PrintUtils.GetStringLength("% " + resource.GetString("Zusammenstellung_Nachlass_Aufschlag", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), this.FontInfo.Font, 12, 4);
                // This changes the PrintLayoutData passed in, so building a second instance from
                // the same pld adds the width again.
                pld.MaxZusPos += PrintUtils.GetMaxLengthFromListOfString(rowHeaderStrings, this.FontInfoStichwort.Font);
            }
            else if (dp is DruckParamsPositionLvAngebot)
            {
                var angebot = dp as DruckParamsPositionLvAngebot;
                this.IsPreisleiste = false;
                this.FontInfoPreis = angebot.FPreis;
                this.LengthPreisleiste = Math.Max(PreisleisteCalculation.GetDotPartLength(this.FontInfoPreis.Font), PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(MinimumMaxPreis, pld.MaxPreis), dp.NfpPreise), this.FontInfoPreis.Font, 12, 4));
                pld.MaxZusPos += PrintUtils.GetMaxLengthFromListOfString(rowHeaderStrings, this.FontInfoStichwort.Font);
            }
            else if (dp is DruckParamsPositionLvAuftrag)
            {
                var auftrag = dp as DruckParamsPositionLvAuftrag;
                // Price shares are dropped entirely unless PrintPreisanteile is on. An extra
                // column is added only for more than one share, for example 3 shares but not 1.
                if (!auftrag.PrintPreisanteile)
                {
                    this.PreisanteilCount = 0;
                }
                else if (this.PreisanteilCount > 1)
                {
                    this.ExtraPaCol = true;
                }

                this.IsPreisleiste = false;
                this.FontInfoPreis = auftrag.FPreis;
                // The price column is the wider of the dot-part length and the largest price,
                // raised to at least MinimumMaxPreis.
                this.LengthPreisleiste = Math.Max(PreisleisteCalculation.GetDotPartLength(this.FontInfoPreis.Font), PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(MinimumMaxPreis, pld.MaxPreis), dp.NfpPreise), this.FontInfoPreis.Font, 12, 4));
            }
            else if (dp is DruckParamsPositionSpiegel)
            {
                var sp = dp as DruckParamsPositionSpiegel;
                this.IsPreisleiste = false;
                this.FontInfoPreis = sp.FPreis;
                this.LengthPreisleiste = Math.Max(PreisleisteCalculation.GetDotPartLength(this.FontInfoPreis.Font), PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(MinimumMaxPreis, pld.MaxPreis), dp.NfpPreise), this.FontInfoPreis.Font, 12, 4));
                // The Spiegel row header is sized for the print currency plus one character, with
                // a single header row.
                this.LengthMultiColRowHeader = PrintUtils.GetStringLength(sp.CurrencyPrint + "X", this.FontInfo.Font, 12, 4);
                this.MultiColRowHeaderCount = 1;
            }
            else if (dp is DruckParamsPositionLvKosten)
            {
                var kosten = dp as DruckParamsPositionLvKosten;
                this.IsPreisleiste = false;
                this.FontInfoPreis = kosten.FPreis;
                this.LengthPreisleiste = Math.Max(PreisleisteCalculation.GetDotPartLength(this.FontInfoPreis.Font), PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(MinimumMaxPreis, pld.MaxPreis), dp.NfpPreise), this.FontInfoPreis.Font, 12, 4));

            }


            // Measures the text of MaxZusPos followed by a space in the position-number font,
            // after any branch above has widened it.
            this.LengthTypeNumber = PrintUtils.GetStringLength(pld.MaxZusPos + " ", dp.FPositionsnummer.Font.FontValue, 12, 4);
            this.LengthSumme = PrintUtils.GetStringLength125(resource.GetString("Heading_Summe", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), this.FontInfo.Font);
            // The tax caption takes the workspace width minus the price column, LengthCurrency and
            // two horizontal spacings.
            this.LengthTaxTitle = this.WorkspaceWidth - this.LengthPreisleiste - this.LengthCurrency - (2 * this.SpacingX);
            this.LengthGesamtsummeTitle = PrintUtils.GetStringLength(resource.GetString("Heading_Gesamtsumme", dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), this.FontInfo.Font, 12, 4);
            this.HeightStichwort = PrintUtils.GetStringHeight(this.FontInfoStichwort.Font);

            // Without a price font there is nothing to measure for currency or price height, so
            // both stay 0.
            if (this.FontInfoPreis == null)
            {
                return;
            }

            // The currency symbol is measured in the price font, since it is printed next to the
            // amounts.
            this.LengthCurrency = PrintUtils.GetStringLength125(dp.CurrencyPrint, this.FontInfoPreis.Font);
            this.HeightPreis = PrintUtils.GetStringHeight(this.FontInfoPreis.Font);
        }
    }
}

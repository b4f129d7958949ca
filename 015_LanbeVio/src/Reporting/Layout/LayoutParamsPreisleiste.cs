/*
 * Computes the widths and heights of the Preisleiste block printed under LV positions. The
 * constructor picks the price font by parameter subtype: Ausschreibung uses only the length from
 * GetDotPartLength, while Angebot and Auftrag widen that to fit the formatted maximum price. Any
 * other subtype leaves FontInfoPreis null, and the constructor stops after copying the flags and
 * markers. Otherwise it measures the marker texts and the optional currency label, and the
 * Preisleisten mode derives PageWidth and HeightBlock from PaCount. The spacing before and after
 * the block is converted from points.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
    [Serializable]
    public class LayoutParamsPreisleiste : LayoutParams
    {
        public bool PrintCurrencyInPreisleiste;
        public PrintFormatObject FontInfoPreis;

        /// <summary>
        /// This ends up true only for Ausschreibung parameters; the constructor sets it to true
        /// first and then resets it in the else branch.
        /// </summary>
        public readonly bool IsPreisleiste;
        public readonly int LengthPreisleiste, LengthPreisanteil1, LengthPreisanteil2, LengthPreisanteil3, LengthPositionspreis, LengthEinheitspreis,
            LengthCurrency, SpacingCurrency; // Wird der Preiseinheit-Text mitgedruckt?
        public readonly PreisleistenMode Mode;
        public readonly string WahlpositionPreisLine;
        public readonly string Preisanteil1Kennzeichen, Preisanteil2Kennzeichen, Preisanteil3Kennzeichen,
                               EinheitspreisKennzeichen, PositionspreisKennzeichen;
        public int SpacingBeforePreisleiste, SpacingAfterPreisleiste;
        public readonly int HeightBlock;
        public readonly int MultipartPositionsPreisOffset;
        public readonly int HeightPreisLine; // Höhe einer Preisleiste für eine Bieter

        /// <summary>
        /// This is true only when PaCount is at least 3 and the parameters give a non-empty third
        /// marker.
        /// </summary>
        public bool IsPreisanteil3Existing => !string.IsNullOrEmpty(Preisanteil3Kennzeichen);
        public int HeightStandardLine => HeightPreisLine;

        public LayoutParamsPreisleiste()
        { }

        public LayoutParamsPreisleiste(DruckParamsPositionLv dp, PrintLayoutData pld) : base(dp.FStandard)
        {
            PrintCurrencyInPreisleiste = dp.PrintCurrencyInPreisleiste;
            IsPreisleiste = true;
            Preisanteil1Kennzeichen = dp.Preisanteil1Kennzeichen;
            Preisanteil2Kennzeichen = dp.Preisanteil2Kennzeichen;
            // With fewer than three price components, the third marker stays null, so
            // IsPreisanteil3Existing is false.
            if (pld.PaCount >= 3)
                Preisanteil3Kennzeichen = dp.Preisanteil3Kennzeichen;
            EinheitspreisKennzeichen = dp.EinheitspreisKennzeichen;
            PositionspreisKennzeichen = dp.PositionspreisKennzeichen;
            Mode = dp.PrintPreisleistenArt;
            // SpacingX feeds every width and offset formula below.
            SpacingX = 20; // Abstände zwischen den Preisanteilen, dem Einheit- und Positionspreis.
                           // War vorher auf der Ausschreibung größer als im Angebot, wenn 3 Preisanteile vorhanden.

            if (dp is DruckParamsPositionLvAusschreibung dpLA)
            {
                // Ausschreibung
                FontInfoPreis = dpLA.FPreisleiste;
                LengthPreisleiste = PreisleisteCalculation.GetDotPartLength(FontInfoPreis.Font);
            }
            else
            {
                if (dp is DruckParamsPositionLvAngebot dpLV)
                {
                    // Angebot
                    FontInfoPreis = dpLV.FPreis;
                    // The price is formatted as at least MinimumMaxPreis, so a small maximum price
                    // still reserves room for a wider number; the wider of this and the dot part
                    // wins.
                    LengthPreisleiste = Math.Max(PreisleisteCalculation.GetDotPartLength(FontInfoPreis.Font),
                        PrintUtils.GetStringLength(ConvertUtils.DecimalToString(
                            Math.Max((decimal)MinimumMaxPreis, pld.MaxPreis), dp.NfpPreise), FontInfoPreis.Font));
                }
                if (dp is DruckParamsPositionLvAuftrag dpLVA)
                {
                    // Auftrag
                    FontInfoPreis = dpLVA.FPreis;
                    LengthPreisleiste = Math.Max(
                        PreisleisteCalculation.GetDotPartLength(FontInfoPreis.Font),
                        PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max((decimal)MinimumMaxPreis, pld.MaxPreis),
                        dp.NfpPreise), FontInfoPreis.Font));
                }
                // Every subtype other than Ausschreibung clears the flag, including subtypes that
                // match neither Angebot nor Auftrag.
                IsPreisleiste = false;
            }
            // Returning here leaves the heights, lengths, the marker line, PageWidth and both
            // spacings at their defaults.
            if (FontInfoPreis == null) return;

            // A price line is as tall as the taller of the standard font and the price font.
            HeightPreisLine = Math.Max(PrintUtils.GetStringHeight(FontInfo.Font), PrintUtils.GetStringHeight(FontInfoPreis.Font));
            WahlpositionPreisLine = PreisleisteCalculation.GetStringLine(dp.WahlpospreisLeiste, LengthPreisleiste, FontInfoPreis.Font);

            var l = new List<string>() { Preisanteil1Kennzeichen, Preisanteil2Kennzeichen, Preisanteil3Kennzeichen, EinheitspreisKennzeichen }; // von links nach rechts
            LengthPreisanteil1 = PrintUtils.GetStringLength(Preisanteil1Kennzeichen, FontInfoPreis.Font);
            LengthPreisanteil2 = PrintUtils.GetStringLength(Preisanteil2Kennzeichen, FontInfoPreis.Font);
            LengthPreisanteil3 = PrintUtils.GetStringLength(Preisanteil3Kennzeichen, FontInfoPreis.Font);
            // In TwoParts and Multipart modes the Einheitspreis column also holds the component
            // markers, so it takes the widest of the four texts; the other modes measure only the
            // Einheitspreis marker.
            LengthEinheitspreis = (Mode == PreisleistenMode.TwoParts) || (Mode == PreisleistenMode.Multipart) ?
            PrintUtils.GetMaxLengthFromListOfString(l, FontInfoPreis.Font) :
            PrintUtils.GetStringLength(EinheitspreisKennzeichen, FontInfoPreis.Font);
            LengthPositionspreis = PrintUtils.GetStringLength(PositionspreisKennzeichen, FontInfoPreis.Font);
            LengthCurrency = 0;
            SpacingCurrency = 0;
            if (dp.PrintCurrencyInPreisleiste) // #185 Währungsbezeichnung vor der Preisleiste vorbereiten
            {
                // The currency width is the wider of the primary currency and, only when both
                // second-currency flags are set, the second currency; the spacing is added only
                // when that width is non-zero.
                LengthCurrency = Math.Max(
                PrintUtils.GetStringLength(dp.CurrencyPrint, FontInfoPreis.Font),
                dp.PrintSecondCurrency && dp.PrintSecondCurrencyPreisleisten ? PrintUtils.GetStringLength(dp.SecondCurrencyPrint, FontInfoPreis.Font) : 0);
                if (LengthCurrency > 0)
                    SpacingCurrency = SpacingX;
            }

            MultipartPositionsPreisOffset = 0;
            // Each component shifts the position price right by one price field plus spacing; for
            // example (80 + 20) * 2 = 200.
            if (Mode == PreisleistenMode.Multipart)
                MultipartPositionsPreisOffset = (LengthPreisleiste + SpacingX) * pld.PaCount;

            // The switch uses dp.PrintPreisleistenArt, which equals Mode; a mode not listed leaves
            // PageWidth and HeightBlock unchanged.
            switch (dp.PrintPreisleistenArt)
            {
                case PreisleistenMode.TwoParts: // Einheitspreis, Positionspreis
                    // There is one line per component plus one more; with PaCount 2,
                    // HeightPreisLine 14 and SpacingY 2 this gives 3 * 16 = 48.
                    HeightBlock = (pld.PaCount + 1) * (HeightPreisLine + SpacingY);
                    PageWidth = LengthEinheitspreis + LengthPositionspreis + 2 * LengthPreisleiste + LengthCurrency + SpacingCurrency + 3 * SpacingX;
                    break;
                case PreisleistenMode.Multipart: //Mehrteiliger Preis
                    // Multipart leaves out LengthPositionspreis and adds one SpacingX plus price
                    // field for each component instead.
                    PageWidth = LengthEinheitspreis + 2 * LengthPreisleiste + LengthCurrency + SpacingCurrency + 3 * SpacingX + pld.PaCount * (SpacingX + LengthPreisleiste);
                    HeightBlock = (pld.PaCount + 1) * (HeightPreisLine + SpacingY);
                    break;
                case PreisleistenMode.OneLine: // einzeilig mit Preisanteil 1,2 und ggf 3 und Preiseinheit
                    // OneLine adds, for each component, two spacings and a price field, plus the
                    // widths of all three component markers.
                    PageWidth = LengthEinheitspreis + LengthPositionspreis + 2 * LengthPreisleiste + LengthCurrency + SpacingCurrency + 3 * SpacingX +
                        (pld.PaCount * (2 * SpacingX + LengthPreisleiste) + LengthPreisanteil1 + LengthPreisanteil2 + LengthPreisanteil3);
                    HeightBlock = HeightPreisLine;
                    break;
                case PreisleistenMode.OneLineWithoutParts: // einzeilig ohne Preisanteile: Preiseinheit und Positionspreis
                    PageWidth = LengthEinheitspreis + LengthPositionspreis + 2 * LengthPreisleiste + LengthCurrency + SpacingCurrency + 3 * SpacingX;
                    HeightBlock = HeightPreisLine;
                    break;
            }

            // The spacings are given in points and converted to report units.
            SpacingBeforePreisleiste = PrintUtils.PointsToReport(dp.SpacingBeforePreisleiste);
            SpacingAfterPreisleiste = PrintUtils.PointsToReport(dp.SpacingAfterPreisleiste);

        }
    }
}

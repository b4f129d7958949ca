/*
 * Works out the column widths, chart height and print switches for the summary sheet of a bidder
 * price comparison, plus the widths and page width of its statistics block. The overview class
 * copies its switches from a DruckParamsPositionSpiegel and measures each enabled column as its
 * header or widest value plus spacing. The bidder name column then takes whatever workspace width
 * the other columns leave. The statistics class measures its captions and sample figures and sizes
 * its page to the wider of its two optional blocks.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using PrintResourceLanguage = LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage;

namespace LanbeVio.Reporting.Layout
{
    /// <summary>
    /// All values are fixed once in the constructor from the print parameters, the bidder names and
    /// the largest price, and are then only read.
    /// </summary>
    [Serializable()]
    public class LayoutParamsSpiegelOverview : LayoutParams
    {
        public bool PrintOverviewGraphic;

        public bool PrintOverviewTable;

        public bool PrintSkonto;

        public bool PrintSkontoVonNetto;

        public bool PrintTax;

        public bool PrintVariantenNotiz;

        public bool PrintBieterNotiz;

        public bool PrintSummenBlattAngebotssumme;

        public bool PrintSummenBlattNachlass;

        public bool PrintSummenBlattNachlassProzent;

        public bool PrintSummenBlattUmsatzsteuer;

        public bool PrintSummenBlattBruttosumme;

        public bool PrintSummenBlattSkonto;

        public StatLineFormat StatLineMinimum;

        public StatLineFormat StatLineMittelwert;

        public StatLineFormat StatLineMaximum;

        public PrintFormatObject? FontInfoPreis;

        public PrintFormatObject? FontInfoOverviewTitle;

        public PrintFormatObject? FLangtext;

        public int LengthBieterNumber;

        public int LengthBieterName;

        public int LengthAngebotssumme;

        public int LengthNachlassPercent;

        public int LengthNachlassSum;

        public int LengthNetto;

        public int LengthBrutto;

        public int LengthSkonto;

        public int LengthSkontoinklBrutto;

        public int LengthUmsatzsteuer;

        public int HeightChart;

        /// <summary>
        /// bieterNames drives the name column and the chart height, and maxPreis, formatted with
        /// NfpPreise, stands for the widest amount in every price column.
        /// </summary>
        public LayoutParamsSpiegelOverview(List<string> bieterNames, decimal maxPreis, DruckParamsPositionSpiegel dp, AvaResource resource)
            : base(dp, resource)
        {
            this.PrintOverviewGraphic = dp.PrintOverviewGraphic;
            this.PrintOverviewTable = dp.PrintOverviewTable;
            this.PrintSkonto = dp.SettingsEndZus.PrintSkonto;
            this.PrintSkontoVonNetto = dp.SettingsEndZus.PrintSkontoVonNetto;
            this.PrintTax = dp.SettingsEndZus.PrintTax;
            this.PrintVariantenNotiz = dp.PrintVariantenNotiz;
            this.PrintBieterNotiz = dp.PrintBieterNotiz;
            this.PrintSummenBlattAngebotssumme = dp.PrintSummenBlattAngebotssumme;
            this.PrintSummenBlattNachlass = dp.PrintSummenBlattNachlass;
            this.PrintSummenBlattNachlassProzent = dp.PrintSummenBlattNachlassProzent;
            this.PrintSummenBlattUmsatzsteuer = dp.PrintSummenBlattUmsatzsteuer;
            this.PrintSummenBlattBruttosumme = dp.PrintSummenBlattBruttosumme;
            // Uses the same source as PrintSkonto, SettingsEndZus.PrintSkonto, so both switches
            // always agree.
            this.PrintSummenBlattSkonto = dp.SettingsEndZus.PrintSkonto;
            this.StatLineMinimum = new StatLineFormat(dp.StatLineSummenblattMinimum);
            this.StatLineMittelwert = new StatLineFormat(dp.StatLineSummenblattMittelwert);
            this.StatLineMaximum = new StatLineFormat(dp.StatLineSummenblattMaximum);
            this.FontInfoPreis = dp.FPreis;
            this.FontInfoOverviewTitle = dp.FTitleOverview;

            // Every column width follows one rule: the wider of the measured header and the widest
            // content, plus SpacingX. Here the content minimum is two "W" characters.
            LengthBieterNumber = Math.Max(PrintUtils.GetStringLength125(resource.GetString("ColHeader_BieterNr", PrintResourceLanguage.First), FontInfo.Font), PrintUtils.GetStringLength125("WW", FontInfo.Font)) + SpacingX;

            // This width holds only until the end of the constructor, where the name column is
            // given the remaining width instead.
            LengthBieterName = Math.Max(PrintUtils.GetMaxLengthFromListOfString(bieterNames, FontInfo.Font), PrintUtils.GetStringLength125(resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;

            // A disabled column keeps its default width of zero and so adds nothing to the sum
            // that sizes the name column.
            if (dp.PrintSummenBlattAngebotssumme)
                LengthAngebotssumme = Math.Max(PrintUtils.GetStringLength125(ConvertUtils.DecimalToString(maxPreis, dp.NfpPreise), FontInfo.Font), PrintUtils.GetStringLength125(resource.GetString("ColHeader_Angebotssumme", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;

            // Only half of the measured discount header width is weighed against the full width of
            // the percent caption.
            if (dp.PrintSummenBlattNachlassProzent)
                LengthNachlassPercent = Math.Max(PrintUtils.GetStringLength125(resource.GetString("ColHeader_NachlassAufschlag", PrintResourceLanguage.First), FontInfo.Font) / 2, PrintUtils.GetStringLength125(resource.GetString("ColHeader_PreisInPercent", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;

            if (dp.PrintSummenBlattNachlass)
                LengthNachlassSum = Math.Max(PrintUtils.GetStringLength125(resource.GetString("ColHeader_NachlassAufschlag", PrintResourceLanguage.First), FontInfo.Font) / 2, PrintUtils.GetStringLength125(string.Format(resource.GetString("ColHeader_PreisInCurrency", PrintResourceLanguage.First), dp.CurrencyPrint), FontInfo.Font)) + SpacingX;

            // This is gated on dp.PrintSummenBlattNettosumme, which has no matching switch field
            // in this class.
            if (dp.PrintSummenBlattNettosumme)
                LengthNetto = Math.Max(PrintUtils.GetStringLength125(ConvertUtils.DecimalToString(maxPreis, dp.NfpPreise), FontInfo.Font), PrintUtils.GetStringLength125(resource.GetString("ColHeader_Netto", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;

            // The gross column needs both the gross-sum switch and the Skonto switch, so turning
            // Skonto off also leaves it at zero.
            if (dp.PrintSummenBlattBruttosumme && this.PrintSummenBlattSkonto)
                LengthBrutto = Math.Max(PrintUtils.GetStringLength125(ConvertUtils.DecimalToString(maxPreis, dp.NfpPreise), FontInfo.Font), PrintUtils.GetStringLength125(resource.GetString("ColHeader_Brutto", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;

            if (dp.PrintSummenBlattUmsatzsteuer)
                LengthUmsatzsteuer = Math.Max(PrintUtils.GetStringLength125(ConvertUtils.DecimalToString(maxPreis, dp.NfpPreise), FontInfo.Font), PrintUtils.GetStringLength125(resource.GetString("ColHeader_Umsatzsteuer", PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;

            // Only the header text plus " %" is measured, and no amount.
            if (this.PrintSummenBlattSkonto)
                LengthSkonto = PrintUtils.GetStringLength125(resource.GetString("ColHeader_Skonto", PrintResourceLanguage.First) + " %", FontInfo.Font) + SpacingX;

            if (dp.PrintSummenBlattBruttosumme)
                LengthSkontoinklBrutto = PrintUtils.GetStringLength125(resource.GetString("ColHeader_Endsumme", PrintResourceLanguage.First), FontInfo.Font) + SpacingX;

            // Counts one more than the number of bidders. For example, 3 bidders give 4 × 2.5 = 10
            // standard line heights.
            var bidderCount = bieterNames.Count + 1;
            HeightChart = (int)(bidderCount * 2.5 * HeightStandardLine);
            // The workspace width left after all other columns. For example, 1000 minus columns
            // totalling 700 leaves 300.
            int paddingForAll = WorkspaceWidth - (LengthBieterNumber + LengthAngebotssumme + LengthNachlassPercent + LengthNachlassSum + LengthNetto + LengthBrutto + LengthSkonto + LengthSkontoinklBrutto + LengthUmsatzsteuer);

            var maxNameLength = paddingForAll;
            // The name column gets the whole remainder, so it goes to zero or below once the other
            // columns fill the workspace.
            LengthBieterName = maxNameLength;
        }
    }

    /// <summary>
    /// Widths and page width for the average, minimum, maximum and theoretical-minimum block, built
    /// from the standard font of the print parameters.
    /// </summary>
    [Serializable()]
    public class LayoutParamsSpiegelStats : LayoutParams
    {

        public int LengthAverage;

        public int LengthStatsMax;

        public int LengthStatsMin;

        public int LengthStatsPercent;

        public int LengthTheoreticalMinimumCaption;

        public int LengthTheoreticalMinimumPreis;

        public PrintFormatObject? FontInfoPreis;

        /// <summary>
        /// The taller of the price font and the standard font. FontInfoPreis must be set before
        /// this is read, which the constructor does first.
        /// </summary>
        public int HeightStandardLine
        {
            get
            {
                return Math.Max(PrintUtils.GetStringHeight(FontInfoPreis.Font), PrintUtils.GetStringHeight(FontInfo.Font));
            }
        }

        /// <summary>
        /// Sets the spiegelelement LayoutParams to useful values
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="maxPreis"></param>
        /// <param name="resource"></param>
        public LayoutParamsSpiegelStats(DruckParamsPositionSpiegel sp, decimal maxPreis, AvaResource resource)
        : base(sp.FStandard)
        {
            FontInfoPreis = sp.FPreis;
            // The average and theoretical-minimum price columns share one width: the wider of the
            // "Mittel" header and the largest price, raised to at least MinimumMaxPreis and
            // formatted with NfpPreise.
            LengthTheoreticalMinimumPreis = LengthAverage = Math.Max(PrintUtils.GetStringLength(resource.GetString("ColHeader_Mittel", PrintResourceLanguage.First), FontInfo.Font, 12, 4), PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(MinimumMaxPreis, maxPreis), sp.NfpPreise), FontInfoPreis.Font, 12, 4));
            // The minimum and maximum columns measure fixed sample figures, not real values,
            // against their headers.
            LengthStatsMin = Math.Max(PrintUtils.GetStringLength(resource.GetString("ColHeader_Min", PrintResourceLanguage.First), FontInfo.Font, 12, 4), PrintUtils.GetStringLength("100,00", FontInfoPreis.Font, 12, 4));
            LengthStatsMax = Math.Max(PrintUtils.GetStringLength(resource.GetString("ColHeader_Max", PrintResourceLanguage.First), FontInfo.Font, 12, 4), PrintUtils.GetStringLength("77777,77", FontInfoPreis.Font, 12, 4));
            LengthStatsPercent = PrintUtils.GetStringLength("%", FontInfoPreis.Font, 12, 4);
            LengthTheoreticalMinimumCaption = PrintUtils.GetStringLength(resource.GetString("Summe_Theoretisches_Minimum", PrintResourceLanguage.First), FontInfo.Font, 12, 4);
            // SpacingX must be set here because the PageWidth calculation below uses it.
            SpacingX = 15;
            // A disabled block counts as 0, so with both disabled the width is 0. For example,
            // widths of 80, 50, 70 and 10 give 80+50+70+20+30 = 250 for the statistics block.
            PageWidth = Math.Max((sp.PrintMittelMinMax)
                    ? (LengthAverage + LengthStatsMin + LengthStatsMax + (LengthStatsPercent * 2) + (SpacingX * 2))
                    : 0,
                (sp.PrintTheoreticalMinPreis)
                    ? (LengthTheoreticalMinimumCaption + SpacingX + LengthTheoreticalMinimumPreis)
                    : 0
            );
        }
    }
}

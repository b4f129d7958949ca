/*
 * Holds printable statistics for a price-comparison report: minimum and maximum percentages,
 * average, and theoretical minimum. SpiegelPositionStatsData computes them either for one
 * calculated position or for a whole calculation group, where PosId is -1. SpiegelGroupStatsData
 * adds the position-form type numbers, the keyword and the currency, plus flags for printing
 * discount and rounding-error lines. An id of -1 marks the grand-total row, which takes a
 * localized heading and may enable those flags.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;

namespace LanbeVio.Reporting.ReportData
{
    public class SpiegelGroupStatsData : SpiegelPositionStatsData
    {
        public string TypeNumber { get; set; }
        public string TypeNumberEndZusammenstellung { get; set; }

        public string Stichwort { get; set; }
        public string Currency { get; set; }
        public bool PrintNachlass { get; set; }
        public bool PrintRoundingError { get; set; }

        /// <summary>
        /// Per-position variant: the two type numbers differ only by the false argument, the
        /// rounding-error line is never printed, and the discount flag follows whether the position
        /// has a discount.
        /// </summary>
        public SpiegelGroupStatsData(PositionData pd, CalculatedSpiegelPosition csp, MengenSelectParams msp, int bestBieterNumber, DruckParamsPositionSpiegel dp)
            : base(pd.Id, csp,msp, bestBieterNumber, dp)
        {
            TypeNumber = ZusammenstellungMemberData.ToTypeNumStringPreisForm(pd, false);
            TypeNumberEndZusammenstellung = ZusammenstellungMemberData.ToTypeNumStringPreisForm(pd);
            Stichwort = pd.Stichwort;
            Currency = dp.CurrencyPrint;
            PrintRoundingError = false;
            PrintNachlass = csp.NachlassExists();
        }
        public SpiegelGroupStatsData(PositionData pd, CalculatedSpiegel cs, ICalcGroup cg, DruckParamsPositionSpiegel dp, AvaResource resource)
            : base(cs,cg, dp)
        {
            // Both type numbers get the same string. PosId is overwritten with pd.Id because the
            // base group constructor always sets -1.
            TypeNumberEndZusammenstellung = TypeNumber = ZusammenstellungMemberData.ToTypeNumStringPreisForm(pd);
            PosId = pd.Id;
            Stichwort = pd.Id == -1 ? resource.GetString("Heading_Gesamtsumme", PrintResourceLanguage.First) : pd.Stichwort;
            // pd.Id is tested first, so the variant lookup runs only for the grand total. The flag
            // is set only if some Zusammenstellung entry has a non-zero end-discount Gesamtpreis.
            PrintNachlass = pd.Id == -1 && cs.GetCalculatedSpiegelVariante(cg, dp.CalculatePosWise).Zusammenstellung.Values.Any(zs => zs.EndDiscount.Gesamtpreis != 0);
            // This is true only for the grand total, when the calculation runs per position and
            // the group has a rounding error.
            PrintRoundingError = dp.CalculatePosWise && cs.RoundingErrorExists(cg) && pd.Id == -1;
        }
    }
    public class SpiegelPositionStatsData
    {
        public int PosId { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string AverageValue { get; set; }
        public string TheoreticalMinimum { get; set; }
        public SpiegelPositionStatsData(int posId, CalculatedSpiegelPosition csp, MengenSelectParams msp, int bestBieterNumber, DruckParamsPositionSpiegel dp)
        {
            PosId = posId;
            MinValue = ConvertUtils.DecimalToString(csp.GetMinPreisPercentageOrNull(bestBieterNumber), dp.NfpMengen, 2);
            MaxValue = ConvertUtils.DecimalToString(csp.GetMaxPreisPercentageOrNull(bestBieterNumber), dp.NfpMengen, 2);
            // The average is printed as a total price: the quantity is the parent position's sum
            // for the selected quantities when a unit is set, otherwise 1.
            AverageValue = csp.AveragePreis.GetGesamtpreisString(dp, EinheitClass.IsSet(csp.ParentLp.Einheit) ? csp.ParentLp.GetSum(msp) : 1,false);
            // A theoretical minimum of 0 leaves TheoreticalMinimum unset, so no value is printed
            // for that position.
            if (csp.TheoreticalMinPreis != 0)
            {
                TheoreticalMinimum = ToTheoreticalMinimumString(csp.TheoreticalMinPreis,dp);
            }
        }       
        /// <summary>
        /// Group variant: PosId is -1, and the figures come from the calculated variant chosen by
        /// CalculatePosWise, with the min and max percentages relative to that variant's best
        /// bidder.
        /// </summary>
        public SpiegelPositionStatsData(CalculatedSpiegel cs, ICalcGroup cg, DruckParamsPositionSpiegel dp)
        {
            PosId = -1;
            var cv = cs.GetCalculatedSpiegelVariante(cg, dp.CalculatePosWise);
            MinValue = ConvertUtils.DecimalToString(cv.GetMinPreisPercentageOrNull(cv.BestBieter,true), dp.NfpMengen, 2);
            MaxValue = ConvertUtils.DecimalToString(cv.GetMaxPreisPercentageOrNull(cv.BestBieter, true), dp.NfpMengen, 2);
            AverageValue = ConvertUtils.DecimalToString(cv.GetAverage(true), dp.NfpPreise, 2);
            // Unlike the per-position constructor, this constructor sets the theoretical minimum
            // even when it is 0.
            TheoreticalMinimum = ToTheoreticalMinimumString(cv.TheoreticalMinPreis,dp);
        }
        /// <summary>
        /// Formats with the price number format, so group and position minimums print alike.
        /// </summary>
        public static string ToTheoreticalMinimumString(decimal value, DruckParamsPositionSpiegel dp)
        {
            return ConvertUtils.DecimalToString(value,dp.NfpPreise);
        }
    }
}

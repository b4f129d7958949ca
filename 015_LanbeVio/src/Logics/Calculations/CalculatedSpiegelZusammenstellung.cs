/*
 * Extends the inherited summary with one bidder's Skonto and discount totals and stored percentage
 * values. GetSumme and GetPercentageValue pick among four variants by the brutto and skonto flags,
 * and TotalDiscount exposes whatever SetTotalDiscount last stored.
 */
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Project.Spiegel;

namespace LanbeVio.Logics.Calculations
{
    public class CalculatedSpiegelZusammenstellung : CalculatedZusammenstellungBase
    {
        public BieterSpiegel Bieter;

        public decimal PercentageValueSumBruttoSkonto;

        public decimal PercentageValueSumBrutto;

        public decimal PercentageValueSumNettoSkonto;

        public decimal PercentageValueSumNetto;

        public ErgebnisPreis AngebotsPreisNettoWithoutDiscount;

        public ErgebnisPreis AngebotspreisNettoAfterEndDiscountAndSkonto = new ErgebnisPreis();

        public ErgebnisPreis SkontoPreisNetto = new ErgebnisPreis();

        public decimal PercentageValueTotalDiscount;

        public decimal PercentageValueDiscount;

        /// <summary>
        /// Net without Skonto returns the total after end discount; both Skonto cases return the
        /// after-Skonto totals, gross or net.
        /// </summary>
        public decimal GetSumme(bool brutto, bool skonto)
        {
            if (brutto)
            {
                if (skonto)
                {
                    return AngebotspreisBruttoAfterSkonto.Gesamtpreis;
                }
                return AngebotspreisBrutto.Gesamtpreis;    
            }
            
            if (skonto)
            {
                return AngebotspreisNettoAfterEndDiscountAndSkonto.Gesamtpreis;
            }
            return AngebotspreisNettoAfterEndDiscount.Gesamtpreis;
        }

        public decimal GetPercentageValue(bool brutto, bool skonto)
        {
            if (brutto)
            {
                if (skonto)
                {
                    return PercentageValueSumBruttoSkonto;
                }
                return PercentageValueSumBrutto;
            }
            if (skonto)
            {
                return PercentageValueSumNettoSkonto;
            }
            return PercentageValueSumNetto;
        }

        public void SetTotalDiscount(ErgebnisPreis ep)
        {
            _totalDiscount = ep;
        }

        /// <summary>
        /// Starts as an empty ErgebnisPreis, so TotalDiscount is non-null until SetTotalDiscount
        /// stores another value.
        /// </summary>
        private ErgebnisPreis _totalDiscount = new ErgebnisPreis();
        public override ErgebnisPreis? TotalDiscount => _totalDiscount;
    }
}

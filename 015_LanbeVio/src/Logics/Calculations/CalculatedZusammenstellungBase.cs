/*
 * Holds the offer-level totals of a calculation: net, end discount, net after end discount, gross,
 * gross after Skonto, and the Skonto amount. Each starts as an empty ErgebnisPreis, and subclasses
 * define TotalDiscount.
 */
using LanbeVio.DataTypes.Preis.Angebot;

namespace LanbeVio.Logics.Calculations
{
    public abstract class CalculatedZusammenstellungBase
    {
        public ErgebnisPreis AngebotspreisNetto = new ErgebnisPreis();
        public ErgebnisPreis EndDiscount = new ErgebnisPreis();
        public ErgebnisPreis AngebotspreisNettoAfterEndDiscount = new ErgebnisPreis();
        public ErgebnisPreis AngebotspreisBrutto = new ErgebnisPreis();
        public ErgebnisPreis AngebotspreisBruttoAfterSkonto = new ErgebnisPreis();
        public ErgebnisPreis SkontoPreis = new ErgebnisPreis();
        public abstract ErgebnisPreis TotalDiscount { get; }
    }
}

/*
 * Computes one cost carrier's share of an invoice for reporting. The amounts are either taken from
 * the carrier's stored user data for that invoice or recalculated from the carrier's percentage. A
 * second constructor sums several such entries into a total row. Name and ShortName read through
 * to the carrier, so Kt must be set before they are used.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Abre
{
    public class KostentraegerEntry
    {
        public Kostentraeger Kt { get; set; }

        public string Name => Kt.Name;
        public string ShortName => Kt.ShortName;

        public string RechnungsnummerExtern;
        public AvaDateTime RechnungsDatum;

        public decimal RechnungsSum { get; set; }
        public decimal AngewiesenSum { get; set; }
        public decimal Sicherstellung { get; set; }
        public decimal Ruecklass { get; set; }

        /// <summary>
        /// The stored external number and date are taken whenever user data for the invoice exists,
        /// even when reCalc forces the amounts to be recomputed. The percentage is looked up with
        /// the index of the invoice's parent and falls back to the carrier's base Value when no
        /// per-AZ result exists for that index.
        /// </summary>
        public KostentraegerEntry(Kostentraeger kt, Rechnung rechnung, bool reCalc = false)
		{
            Kt = kt;
            RechnungsDatum = new AvaDateTime(false);

            //Recalc values when necessary
            if (kt.UserData.Contains(rechnung.Index))
            {
                var usrData = kt.UserData[rechnung.Index];
                RechnungsnummerExtern = usrData.RechnungsnummerExtern;
                RechnungsDatum = usrData.RechnungsDatum;

                if (reCalc)
                {
                    RechnungsSum = rechnung.Rechnungsbetrag * kt.Percentage.GetValue(rechnung.Parent.Index) / 100;
                    AngewiesenSum = (rechnung.AngewiesenBetr?.GetValue() ?? rechnung.Rechnungsbetrag) * kt.Percentage.GetValue(rechnung.Parent.Index) / 100;
                    Sicherstellung = System.Math.Round(rechnung.Sicherstellung * kt.Percentage.GetValue(rechnung.Parent.Index) / 100, 2, System.MidpointRounding.AwayFromZero);
                    Ruecklass = System.Math.Round(rechnung.Ruecklass * kt.Percentage.GetValue(rechnung.Parent.Index) / 100, 2, System.MidpointRounding.AwayFromZero);
                }
                else
                {
                    RechnungsSum = usrData.RechnungsSum;
                    AngewiesenSum = usrData.AngewiesenSum;
                    Sicherstellung = usrData.Sicherstellung;
                    Ruecklass = usrData.Ruecklass;
                }
            }
            else
            {
                // For example, a Rechnungsbetrag of 1000 at 25 gives 250. AngewiesenSum uses the
                // instructed amount when one is present and the invoice amount otherwise. Only
                // Sicherstellung and Ruecklass are rounded to two decimals; 33.33 at 50 gives
                // 16.665, which rounds to 16.67.
                RechnungsSum = rechnung.Rechnungsbetrag * kt.Percentage.GetValue(rechnung.Parent.Index) / 100;
                AngewiesenSum = (rechnung.AngewiesenBetr?.GetValue() ?? rechnung.Rechnungsbetrag) * kt.Percentage.GetValue(rechnung.Parent.Index) / 100;
                Sicherstellung = System.Math.Round(rechnung.Sicherstellung * kt.Percentage.GetValue(rechnung.Parent.Index) / 100, 2, System.MidpointRounding.AwayFromZero);
                Ruecklass = System.Math.Round(rechnung.Ruecklass * kt.Percentage.GetValue(rechnung.Parent.Index) / 100, 2, System.MidpointRounding.AwayFromZero);
            }

            // Shares below 0.1 in absolute value, such as 0.05, are set to zero; this threshold
            // does not apply to Sicherstellung or Ruecklass.
            if (System.Math.Abs(AngewiesenSum) < 0.1m)
                AngewiesenSum = 0;
            if (System.Math.Abs(RechnungsSum) < 0.1m)
                RechnungsSum = 0;
		}

        /// <summary>
        /// Builds a total entry by summing only RechnungsSum and AngewiesenSum. Sicherstellung and
        /// Ruecklass stay 0, no rounding or threshold is applied, and an empty list yields zeros.
        /// </summary>
        public KostentraegerEntry(Kostentraeger kt, List<KostentraegerEntry> rechnungList)
        {
            Kt = kt;
            RechnungsnummerExtern = "";
            RechnungsDatum = new AvaDateTime(false);

            foreach (var r in rechnungList)
            {
                RechnungsSum += r.RechnungsSum;
                AngewiesenSum += r.AngewiesenSum;
            }
        }
    }
}

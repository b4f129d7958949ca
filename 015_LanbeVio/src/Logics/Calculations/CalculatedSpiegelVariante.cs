/*
 * Holds the comparison for one variant group: SpiegelPositionDictionary keeps per-position rows
 * sorted by position index string, and Zusammenstellung holds each bidder's summary by bidder
 * number. Totals-level percentages and differences mirror CalculatedSpiegelPosition, but every
 * reference value comes from the summaries' net price after end discount or gross price after
 * Skonto, chosen by netto. Both collections start empty and are filled by callers.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Spiegel;

namespace LanbeVio.Logics.Calculations
{
    public class CalculatedSpiegelVariante
    {
        public readonly Variantengruppe CurrentVg;
        public readonly SortedDictionary<string, CalculatedSpiegelPosition> SpiegelPositionDictionary;
        public readonly Dictionary<int, CalculatedSpiegelZusammenstellung> Zusammenstellung;
        public int BestBieter;
        public BieterSpiegel BestBieterWithEignung;
        public BieterSpiegel WorstBieterWithEignung;
        public decimal TheoreticalMinPreis = 0.0M;

        // Um eine CalculatedVariante zu erzeugen muss keine Base-Variante vorhanden sein.
        public CalculatedSpiegelVariante(Variantengruppe vg)
        {
            CurrentVg = vg;
            SpiegelPositionDictionary = new SortedDictionary<string, CalculatedSpiegelPosition>();
            Zusammenstellung = new Dictionary<int, CalculatedSpiegelZusammenstellung>();
        }

        public decimal GetPricePercentage(CalculatedSpiegelPosition.PercentReference reference, int bieterNumber, decimal value, bool netto)
        {
            return GetPricePercentageOrNull(reference, bieterNumber, value, netto) ?? 0;
        }

        /// <summary>
        /// Returns value as a percentage of the reference total, e.g. 90 against 120 gives 75; null
        /// when no reference exists, when it is zero, or when the division overflows.
        /// </summary>
        public decimal? GetPricePercentageOrNull(CalculatedSpiegelPosition.PercentReference reference, int bieterNumber, decimal value, bool netto)
        {
            var referencePrice = GetReferenceValue(reference, bieterNumber, netto);
            if (referencePrice is null or 0) return null;

            try
            {
                return value / referencePrice * 100;
            }
            catch (OverflowException)
            {
                return null;
            }
        }

        public decimal GetPriceDifference(CalculatedSpiegelPosition.PercentReference reference, int bieterNumber
            , PreisClass value, bool netto)
        {
			return GetPriceDifferenceOrNull(reference, bieterNumber, value, netto) ?? 0;
        }

        /// <summary>
        /// Null when no reference exists; a null value also gives null, because subtracting from a
        /// null gesamtpreis is lifted to null.
        /// </summary>
        public decimal? GetPriceDifferenceOrNull(CalculatedSpiegelPosition.PercentReference reference, int bieterNumber
            , PreisClass value, bool netto)
		{
            var gesamtpreis = value?.Gesamtpreis;
            decimal? referencePrice = GetReferenceValue(reference, bieterNumber, netto);
            if (referencePrice == null)
            {
                return null;
            }
			return gesamtpreis - referencePrice.Value;
		}

        /// <summary>
        /// Returns null with no summaries. Positionsbester here means the lowest bidder total, and
        /// Bestbieter and Custom both look up the single bieterNumber passed in.
        /// </summary>
        private decimal? GetReferenceValue(CalculatedSpiegelPosition.PercentReference reference, int bieterNumber, bool netto)
        {
            if (Zusammenstellung.Count == 0) return null;
            if (reference == CalculatedSpiegelPosition.PercentReference.Mittelwert)
            {
                return GetAverage(netto);
            }
            if (reference == CalculatedSpiegelPosition.PercentReference.Positionsbester)
            {
                return GetMinValue(netto);
            }
            if (reference == CalculatedSpiegelPosition.PercentReference.Bestbieter ||
                reference == CalculatedSpiegelPosition.PercentReference.Custom)
            {
                if (!Zusammenstellung.TryGetValue(bieterNumber, out var summary)) return null;
                return GetPrice(summary, netto);
            }
            return null;
        }

        /// <summary>
        /// Every reference value is read through here: netto picks the net total after end
        /// discount, otherwise the gross total after Skonto.
        /// </summary>
        private static decimal GetPrice(CalculatedSpiegelZusammenstellung summary, bool netto)
        {
            return netto
                ? summary.AngebotspreisNettoAfterEndDiscount.Gesamtpreis
                : summary.AngebotspreisBruttoAfterSkonto.Gesamtpreis;
        }

        public decimal GetMinPreisPercentage(int bestBieterNumber, bool netto)
        {
            return GetMinPreisPercentageOrNull(bestBieterNumber, netto) ?? 0;
        }
        
        /// <summary>
        /// Lowest bidder total as a percentage of the average total, floored at 0; bestBieterNumber
        /// plays no part for Mittelwert.
        /// </summary>
        public decimal? GetMinPreisPercentageOrNull(int bestBieterNumber, bool netto)
        {
            var pricePercentageOrNull =
                GetPricePercentageOrNull(CalculatedSpiegelPosition.PercentReference.Mittelwert, bestBieterNumber, GetMinValue(netto), netto);
            if (!pricePercentageOrNull.HasValue)
            {
                return null;
            }

            return Math.Max(0.0M, pricePercentageOrNull.Value);
        }

        public decimal GetMaxPreisPercentage(int bestBieterNumber, bool netto)
		{
			return GetMaxPreisPercentageOrNull(bestBieterNumber, netto) ?? 0;
		}
        
        /// <summary>
        /// Highest bidder total as a percentage of the average total, capped at 9999.99.
        /// </summary>
        public decimal? GetMaxPreisPercentageOrNull(int bestBieterNumber, bool netto)
		{
            var pricePercentageOrNull =
                GetPricePercentageOrNull(CalculatedSpiegelPosition.PercentReference.Mittelwert, bestBieterNumber, GetMaxValue(netto), netto);
            return pricePercentageOrNull.HasValue
                ? Math.Min(9999.99M, pricePercentageOrNull.Value)
                : null;
		}


        /// <summary>
        /// The empty check returns 0, since Enumerable.Average throws on an empty sequence.
        /// </summary>
        public decimal GetAverage(bool netto)
        {
            if (Zusammenstellung.Count != 0)
            {
                return Zusammenstellung.Values.Average(summary => GetPrice(summary, netto));
            }
            return 0M;
        }

        /// <summary>
        /// DefaultIfEmpty makes an empty summary set yield 0 instead of throwing.
        /// </summary>
        public decimal GetMinValue(bool netto)
        {
            return Zusammenstellung.Values.Select(summary => GetPrice(summary, netto))
                .DefaultIfEmpty().Min();
        }

        public decimal GetMaxValue(bool netto)
        {
            return Zusammenstellung.Values.Select(summary => GetPrice(summary, netto))
                .DefaultIfEmpty().Max();
        }

        /// <summary>
        /// Throws KeyNotFoundException when pos.PosIndex has no row. Every position passes unless
        /// onlyAPositions is set; then only sign "A" passes, and a null sign fails.
        /// </summary>
        public bool AbcFilterFits(Position pos, bool onlyAPositions)
        {
            string sign = SpiegelPositionDictionary[pos.PosIndex].AbcSign;
			if (onlyAPositions && sign != "A")
			{
				return false;
			}
			return true;
		}
    }
}

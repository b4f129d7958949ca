/*
 * Builds one comparison row for a LeistungsPosition across the selected bidders. Each constructor
 * fills BieterPreise by bidder number from a different source, and SetStatistics then derives
 * MinPreis, MaxPreis and AveragePreis from the bidders that HasPriceForBieter accepts. The query
 * methods express a price as a percentage of, or a difference from, a reference chosen by
 * PercentReference. Bidders listed in _missingPrices keep an entry in BieterPreise but are left
 * out of every statistic and reference. SetStreuung reads AveragePreis, so it must run after
 * SetStatistics.
 */
using System.Collections.Concurrent;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Spiegel;

namespace LanbeVio.Logics.Calculations
{
    public class CalculatedSpiegelPosition
    {
        /// <summary>
        /// Selects what GetReferencePrice measures against: the average, the lowest priced bidder
        /// of this row, the given best bidder, or a caller-chosen bidder.
        /// </summary>
        public enum PercentReference
        {
            Bestbieter,
            Positionsbester,
            Mittelwert,
            Custom
        }

		public PreisClass AveragePreis;
        public PreisClass PreisStreuung;
        /// <summary>
        /// Price used for statistics per bidder number; in the first constructor it is the position
        /// sum plus any discount, so it can differ from OriginalPreise.
        /// </summary>
        public readonly Dictionary<int, PreisClass> BieterPreise;
        /// <summary>
        /// Filled only by the first constructor; the other constructors leave OriginalPreise and
        /// DiscountPreise null.
        /// </summary>
        public readonly Dictionary<int, PreisClass> OriginalPreise;
        /// <summary>
        /// A value is null when GetDiscountPreis returns no discount for that bidder.
        /// </summary>
        public readonly Dictionary<int, PreisClass> DiscountPreise;
        public PreisClass MaxPreis = null;
        /// <summary>
        /// Set only by the second constructor; GetPriceDifferenceOrNull uses its own menge argument
        /// instead of this field.
        /// </summary>
        public readonly decimal Menge;
        public PreisClass MinPreis = null;
		public decimal TheoreticalMinPreis = 0.0M;
		public readonly LeistungsPosition ParentLp;
        /// <summary>
        /// Not assigned within this class; CalculatedSpiegelVariante.AbcFilterFits compares it with
        /// "A".
        /// </summary>
        public string AbcSign;
        public decimal AbcValue;
        public bool NotUsed;

        /// <summary>
        /// For each selected bidder that has a calculated LV, takes the position sum for the
        /// variant group, or an empty PositionPreis when GetSum returns null, records it and the
        /// bidder's discount, and stores sum plus discount in BieterPreise. Bidders without a
        /// calculated LV are skipped entirely, so they have no key and HasPriceForBieter is false
        /// for them.
        /// </summary>
        public CalculatedSpiegelPosition(ConcurrentDictionary<int, CalculatedLeistungsverzeichnisProjekt> calculatedLvs,
           List<BieterSpiegel> selectedBieter, LeistungsPosition lp, Variantengruppe vg, bool discountedPos)
        {
            AveragePreis = new PreisClass();
            ParentLp = lp;
            BieterPreise = new Dictionary<int, PreisClass>();
            OriginalPreise = new Dictionary<int, PreisClass>();
            DiscountPreise = new Dictionary<int, PreisClass>();
            foreach (BieterSpiegel bi in selectedBieter)
            {
                if (calculatedLvs.ContainsKey(bi.BieterNumber))
                {
                    CalculatedLeistungsverzeichnisProjekt ca = calculatedLvs[bi.BieterNumber];
                    PositionPreis preis = ca.GetSum(lp, vg, discountedPos) ?? new PositionPreis(lp);
                    OriginalPreise.Add(bi.BieterNumber, preis);
                    var discountPreis = ca.GetDiscountPreis(ca.GetCalculatedZusammenstellung(vg), lp, discountedPos);
                    DiscountPreise.Add(bi.BieterNumber, discountPreis);
                    // preis is rebound to a new PositionPreis here, so the object already stored
                    // in OriginalPreise keeps the undiscounted sum.
                    if (discountPreis != null) preis = new PositionPreis(PreisClass.AddPreis(preis, discountPreis, false), lp);
                    BieterPreise.Add(bi.BieterNumber, preis);
                }
            }
            SetStatistics();
        }

		/// <summary>
		/// Reads each bidder's stored price for lp.PosIndex. Bidders whose LV lacks that position
		/// get an empty PositionPreis and are recorded in _missingPrices, so they keep a
		/// BieterPreise entry but count as unpriced.
		/// </summary>
		public CalculatedSpiegelPosition(ConcurrentDictionary<int, CalculatedLeistungsverzeichnisProjekt> calculatedLvs,
           List<BieterSpiegel> selectedBieter, LeistungsPosition lp, decimal menge, bool notUsed, bool discountedPos)
        {
            NotUsed = notUsed;
            AveragePreis = new PreisClass();
            ParentLp = lp;
            BieterPreise = new Dictionary<int, PreisClass>();
            Menge = menge;
            foreach (BieterSpiegel bi in selectedBieter)
            {
                if (calculatedLvs.ContainsKey(bi.BieterNumber))
                {
                    if (!calculatedLvs[bi.BieterNumber].ContainsPreis(lp.PosIndex))
                    {
                        _missingPrices.Add(bi.BieterNumber);
                    }
                    PositionPreis preis = !calculatedLvs[bi.BieterNumber].ContainsPreis(lp.PosIndex) ?
                        new PositionPreis(lp) :
                        calculatedLvs[bi.BieterNumber].GetPreis(lp, discountedPos, true).Copy();
                    BieterPreise.Add(bi.BieterNumber, preis.Copy());
                }
            }
            SetStatistics();
        }

        /// <summary>
        /// Merges several related positions into one row per bidder from the bidders'
        /// ProjectPreise. Bidders with no price on any of relatedLps are dropped; for the rest,
        /// each price found is scaled by one over that bidder's count, giving an average. Example:
        /// 10, 20 and 30 on three related positions give 10/3 + 20/3 + 30/3 = 20. relatedLps must
        /// be non-empty, since First() throws on an empty list.
        /// </summary>
        public CalculatedSpiegelPosition(List<BieterSpiegel> selectedBieter, List<LeistungsPosition> relatedLps, SettingsExportToKostenschaetzung stkCo)
        {
            AveragePreis = new PreisClass();
            ParentLp = relatedLps.First();
            BieterPreise = new Dictionary<int, PreisClass>();
            List<BieterSpiegel> resultBieter = new List<BieterSpiegel>();
            Dictionary<int, int> validPricesPerBieter = new Dictionary<int, int>();
            foreach (BieterSpiegel bi in selectedBieter)
            {
                // This count is the divisor for the average below; a bidder with zero matches is
                // left out, which also keeps that divisor from being zero.
                int validPrices = bi.ProjectPreise.Count(ppr => relatedLps.Any(lp => lp.PosIndex == ppr.Parent.PosIndex)); // ignorieren, weil 0 Preis vorhanden
                if (validPrices > 0)
                {
                    resultBieter.Add(bi);
                    validPricesPerBieter.Add(bi.BieterNumber, validPrices);
                }
            }

            foreach (BieterSpiegel bi in resultBieter)
            {
                PreisClass mergedPreis = new PreisClass();
                BieterPreise.Add(bi.BieterNumber, mergedPreis);
                foreach (LeistungsPosition lp in relatedLps)
                {
                    if (bi.ProjectPreise.Contains(lp.PosIndex))
                    {
                        var curPreis = bi.ProjectPreise[lp.PosIndex];
                        mergedPreis = PreisClass.AddPreis(mergedPreis, PreisClass.MultiplyPreis(curPreis, 1.0M / validPricesPerBieter[bi.BieterNumber], true), false);
                    }
                }

                // AddPreis hands back the sum as its result, so the final merged value is written
                // over the placeholder added before the loop.
                BieterPreise[bi.BieterNumber] = mergedPreis;
            }
            SetStatistics();
            // Only this constructor computes the spread itself.
            SetStreuung();
            if (MinPreis == null) MinPreis = new PreisClass();
        }

        /// <summary>
        /// Same as GetPricePercentageOrNull without a value bidder, with every null outcome
        /// reported as 0.
        /// </summary>
        public decimal GetPricePercentage(PercentReference reference, decimal value, int bestBieterNumber, int customBieterNumber)
        {
            return GetPricePercentageOrNull(reference, value, bestBieterNumber, customBieterNumber, null) ?? 0;
        }

        /// <summary>
        /// Returns value as a percentage of the reference Gesamtpreis, e.g. 120 against 80 gives
        /// 150. Null when valueBieterNumber is given but unpriced, when no reference exists, when
        /// its total is zero so no division happens, or when the decimal division overflows.
        /// </summary>
        public decimal? GetPricePercentageOrNull(PercentReference reference, decimal value, int bestBieterNumber, int customBieterNumber,
            int? valueBieterNumber = null)
        {
            if (valueBieterNumber.HasValue)
            {
                if (!HasPriceForBieter(valueBieterNumber.Value))
                {
                    return null;
                }
            }

            var referencePrice = GetReferencePrice(reference, bestBieterNumber, customBieterNumber);
            if (referencePrice is null || referencePrice.Gesamtpreis == 0) return null;
            try
            {
                return value / referencePrice.Gesamtpreis * 100;
            }
            catch (OverflowException e)
            {
                return null;
            }
        }

        private PreisClass? GetReferencePrice(PercentReference reference, int bestBieterNumber, int customBieterNumber)
        {
            // No reference exists unless at least one real bidder, not the virtual minimum or
            // average bidder, has a price, so rows priced only by virtual bidders yield null for
            // every reference.
            if (!BieterPreise.Keys
                .Any(number => number != CalculatedSpiegel.VirtualMinBieterNumber // "Euro" hat ungültigen Mittelwert (Formelsystem)
                               && number != CalculatedSpiegel.VirtualAvgBieterNumber // Mittelwert ist nicht zulässiges Bezugsangebot
                               && HasPriceForBieter(number)))
            {
                return null;
            }
            
            if (reference == PercentReference.Mittelwert)
            {
                if (AveragePreis == null) return null;
                return AveragePreis;
            }
            if (reference == PercentReference.Positionsbester)
            {
                // MinPreis is the lowest priced bidder's price as set by SetStatistics.
                return MinPreis;
            }
            if (reference == PercentReference.Bestbieter ||
                reference == PercentReference.Custom)
            {
                // Bestbieter and Custom differ only in which bidder number is looked up, and that
                // bidder must itself be priced.
                int bieterNumber = reference == PercentReference.Bestbieter ? bestBieterNumber : customBieterNumber;
                if (!HasPriceForBieter(bieterNumber)) return null;
                return BieterPreise[bieterNumber];
            }
            return null;
        }

        /// <summary>
        /// Maps every null result of GetPriceDifferenceOrNull to 0.
        /// </summary>
        public decimal GetPriceDifference(PercentReference reference, PreisClass value, int bestBieterNumber
            , decimal menge, int customBieterNumber)
        {
            return GetPriceDifferenceOrNull(reference, value, bestBieterNumber, menge, customBieterNumber, null) ?? 0;
        }

        /// <summary>
        /// Subtracts the reference's GetGesamtpreis from the value's, both with the same menge
        /// argument; null when value is null, the value bidder is unpriced or no reference exists.
        /// </summary>
        public decimal? GetPriceDifferenceOrNull(PercentReference reference, PreisClass value, int bestBieterNumber
            , decimal menge, int customBieterNumber, int? valueBieterNumber = null)
		{
            if (value == null || valueBieterNumber.HasValue && !HasPriceForBieter(valueBieterNumber.Value))
            {
                return null;
            }
			var referencePrice = GetReferencePrice(reference, bestBieterNumber, customBieterNumber);
            if (referencePrice == null) return null;
			return value.GetGesamtpreis(menge, false) - referencePrice.GetGesamtpreis(menge, false);
		}

        public decimal GetMinPreisPercentage(int bestBieterNumber)
        {
            return GetMinPreisPercentageOrNull(bestBieterNumber) ?? 0;
        }
        
        /// <summary>
        /// Lowest price as a percentage of the average, floored at 0; e.g. minimum 80 over average
        /// 100 gives 80. The custom bidder number 0 plays no part for Mittelwert.
        /// </summary>
        public decimal? GetMinPreisPercentageOrNull(int bestBieterNumber)
        {
            var pricePercentageOrNull = GetPricePercentageOrNull(PercentReference.Mittelwert, MinPreis.Gesamtpreis, bestBieterNumber, 0);
            if (!pricePercentageOrNull.HasValue)
            {
                return null;
            }

            return Math.Max(0.0M, pricePercentageOrNull.Value);
        }

        public decimal GetMaxPreisPercentage(int bestBieterNumber)
		{
			return GetMaxPreisPercentageOrNull(bestBieterNumber) ?? 0;
		}
        
        /// <summary>
        /// Highest price as a percentage of the average, capped at 9999.99; e.g. maximum 150 over
        /// average 100 gives 150.
        /// </summary>
        public decimal? GetMaxPreisPercentageOrNull(int bestBieterNumber)
		{
			var pricePercentageOrNull = GetPricePercentageOrNull(PercentReference.Mittelwert, MaxPreis.Gesamtpreis, bestBieterNumber, 0);
            return pricePercentageOrNull.HasValue
                ? Math.Min(9999.99M, pricePercentageOrNull.Value)
                : null;
		}

        /// <summary>
        /// Recomputes MinPreis, MaxPreis and AveragePreis from priced bidders only; with none, all
        /// three are fresh PreisClass objects. The average is the sum scaled by one over the count
        /// and then rounded, e.g. 100, 200 and 600 give 900 × 1/3 = 300.
        /// </summary>
        private void SetStatistics()
        {
            List<PreisClass> relevantInsertiertesBieter = BieterPreise
                .Where(entry => HasPriceForBieter(entry.Key))
                .Select(entry => entry.Value).ToList();
            
            // Min and max are chosen by Gesamtpreis and held as new PreisClass instances built
            // from the chosen bidder's price.
            MinPreis = relevantInsertiertesBieter.Count == 0
                ? new PreisClass()
                : new PreisClass(relevantInsertiertesBieter.MinBy(price => price.Gesamtpreis));
            MaxPreis = relevantInsertiertesBieter.Count == 0
                ? new PreisClass()
                : new PreisClass(relevantInsertiertesBieter.MaxBy(price => price.Gesamtpreis));
            AveragePreis = new PreisClass();
            foreach(PreisClass anyPreis in relevantInsertiertesBieter)
            {
                AveragePreis.AddPreis(anyPreis, false);
            }

            if (relevantInsertiertesBieter.Count > 0) AveragePreis.MultiplyPreis(1M / relevantInsertiertesBieter.Count, false);
            AveragePreis.Round();
        }

        /// <summary>
        /// Computes the mean absolute deviation of priced bidders from AveragePreis: each price's
        /// distance from the average, scaled by one over the number of priced bidders, is summed.
        /// Example: 100, 200 and 600 with average 300 give (200 + 100 + 300) / 3 = 200.
        /// </summary>
        public void SetStreuung()
        {
            PreisStreuung = new PreisClass();

            IEnumerable<PreisClass> insertiertePreise = BieterPreise
                .Where(entry => HasPriceForBieter(entry.Key))
                .Select(entry => entry.Value);
            
            foreach(PreisClass anyPreis in insertiertePreise)
            {
                PreisClass preisDiff;
                // The larger price is always subtracted from the smaller so each term stays
                // non-negative; a price equal to the average adds nothing but still counts in the
                // divisor.
                if (anyPreis.Gesamtpreis > AveragePreis.Gesamtpreis)
                {
                    preisDiff = PreisClass.SubtractPreis(anyPreis, AveragePreis, true);
                }
                else if (anyPreis.Gesamtpreis < AveragePreis.Gesamtpreis)
                {
                    preisDiff = PreisClass.SubtractPreis(AveragePreis, anyPreis, true);
                }
                else
                {
                    continue;
                }

                PreisStreuung = PreisClass.AddPreis(PreisStreuung, PreisClass.MultiplyPreis(preisDiff, 1.0M / insertiertePreise.Count(), true), true);
            }
        }

        /// <summary>
        /// Bidders whose LV lacks this position; filled only by the second constructor.
        /// </summary>
        private readonly HashSet<int> _missingPrices = new HashSet<int>();

        /// <summary>
        /// A bidder counts as priced only when it has an entry and is not marked missing; every
        /// statistic and reference filters through this check.
        /// </summary>
        public bool HasPriceForBieter(int bieterNumber)
        {
            return BieterPreise.ContainsKey(bieterNumber) && !_missingPrices.Contains(bieterNumber);
        }

        /// <summary>
        /// True when any bidder has a non-zero discount; always false for rows from the second and
        /// third constructors, where DiscountPreise is null.
        /// </summary>
        public bool NachlassExists()
        {
            if (DiscountPreise != null)
            {
                // Null entries are skipped here.
                return DiscountPreise.Values.Any(dpr => dpr != null && dpr.Gesamtpreis != 0);
            }
            return false;
        }
    }
}

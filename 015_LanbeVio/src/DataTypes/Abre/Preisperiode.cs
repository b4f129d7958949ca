/*
 * Preisperiode stores, per reference key, a two-value percentage array plus the months it applies
 * to, and applies those percentages and a currency factor to a price. The collection's constructor
 * builds the periods. It keeps conversion entries dated from the preisbasis month on, grouped by
 * start month, and walks those groups and the months side by side. An accumulated per-key state
 * carries forward, and a numbered snapshot is cut whenever some month falls before the next
 * change. Period 0 is the state in force before the first month, and ids rise by one per snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Preis.Angebot;

namespace LanbeVio.DataTypes.Abre
{
    public class Preisperiode : IAvaCollectionItem
    {
        public int Id;
        public LeistungsZeitraumCollection ActiveLeistungszeitraeume;
        /// <summary>
        /// Keys are ReferenceLt index strings. Each array holds two percentages in percent units,
        /// divided by 100 when used.
        /// </summary>
        public SortedDictionary<string, decimal[]> PercentChangePerLt;

        /// <summary>
        /// Id 7 gives "007".
        /// </summary>
        public string Index => Id.ToString("000");

        public Preisperiode()
        {
            Id = 0;
            ActiveLeistungszeitraeume = new LeistungsZeitraumCollection();
            PercentChangePerLt = new SortedDictionary<string, decimal[]>();
        }

        public Preisperiode(Preisperiode pp)
        {
            Id = pp.Id;
            ActiveLeistungszeitraeume = new LeistungsZeitraumCollection();
            PercentChangePerLt = new SortedDictionary<string, decimal[]>();
            foreach (var kvp in pp.PercentChangePerLt)
            {
                // The arrays themselves are shared with pp, since only the array references are
                // added.
                PercentChangePerLt.Add(kvp.Key, kvp.Value);
            }
        }

        private bool IsEqual(SortedDictionary<string, decimal[]> percentChangeLeistungsteil)
        {
            // Only keys present in both dictionaries are compared, so a key missing on one side
            // does not make them unequal.
            foreach (KeyValuePair<string, decimal[]> kvp in percentChangeLeistungsteil)
            {
                if (PercentChangePerLt.TryGetValue(kvp.Key, out var val) && !val.SequenceEqual(kvp.Value))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not Preisperiode pp)
            {
                return false;
            }
            return pp.Id == Id &&
                pp.ActiveLeistungszeitraeume.IsEqual(ActiveLeistungszeitraeume) &&
                IsEqual(pp.PercentChangePerLt);
        }

        public ErgebnisPreis GetErgebnisUmrechnungsprozente(ErgebnisPreis groupPreis, string lt, decimal currencyMultiplier, bool round)
        {
            ErgebnisPreis p = new ErgebnisPreis(groupPreis);
            decimal[] prozente = new decimal[2];
            // A stored {5, -2} becomes {0.05, -0.02}; an unknown lt leaves {0, 0}.
            if (PercentChangePerLt.TryGetValue(lt, out var prozente2))
            {
                for (int i = 0; i < 2; i++)
                {
                    prozente[i] += prozente2[i];
                    prozente[i] /= 100;
                }
            }
            p.MultiplyPreis(prozente);
            p.MultiplyPreis(currencyMultiplier);
            if (round)
            {
                p.Round();
            }
            // The factors are applied to a new ErgebnisPreis built from groupPreis, and the
            // rounding is optional.
            return p;
        }

        public string GetText(string lt)
        {
            decimal[] prozente = new decimal[2];
            if (PercentChangePerLt.TryGetValue(lt, out var prozente2))
            {
                for (int i = 0; i < 2; i++)
                {
                    prozente[i] += prozente2[i];
                    prozente[i] /= 100;
                }
            }
            // A stored {2.5, -1} renders as "+2.5% -1%". Zero shows as "0%" without a sign, and
            // values keep up to four decimals in the current culture's format.
            return $"{(prozente[0] > 0m ? "+" : "")}{prozente[0] * 100:0.####}% {(prozente[1] > 0m ? "+" : "")}{prozente[1] * 100:0.####}%";
        }
    }

    public sealed class PreisperiodeCollection : AvaCollection<Preisperiode>
    {
        public PreisperiodeCollection() : base(true) { }

        public PreisperiodeCollection(UmrechnungsprozenteCollection upCol, LeistungsZeitraumCollection lzCol, AvaDateTime preisbasis)
            : base(true)
        {
            Clear();
            // Period 0 is never created here when there are no months.
            if (lzCol.Count == 0)
            {
                // No LZs present, so no Preisperioden -> abort
                return;
            }
            LeistungsZeitraumCollection lzColCopy = (LeistungsZeitraumCollection)lzCol.ShallowCopy();
            LeistungsZeitraum preisbasisLz = new LeistungsZeitraum(preisbasis.Year, preisbasis.Month);
            if (!lzColCopy.Contains(preisbasisLz))
            {
                // When the preisbasis lies before all LZs present, we still need an empty LzArrayStart in the combination
                lzColCopy.Add(preisbasisLz);
            }

            // Ordinal comparison of fixed-width six-digit YYYYMM strings matches chronological
            // order. Per (key, month) the entry with the latest eight-digit date wins, and the
            // groups come out in ascending month order.
            var preisbasisDate6 = preisbasis.ToDateString6("");
            // Discard all prozente before the preisbasis with following grouping
            var groupedByDate = upCol
                .Where(x => string.Compare(x.StartDate.ToDateString6(""), preisbasisDate6, System.StringComparison.Ordinal) >= 0)
                .GroupBy(
                    x => (lt: x.ReferenceLt.Index, date: x.StartDate.ToDateString6("")),
                    x => x)
                // Take only the newest entry
                .Select(g => g.OrderByDescending(x => x.StartDate.ToDateString8()).First())
                .GroupBy(x => x.StartDate.ToDateString6(""), x => x)
                .OrderBy(g => g.Key)
                .ToList();

            // The walk below assumes the collection enumerates months in ascending order; boundary
            // is the first month.
            var sortedLzs = lzColCopy.ToList();
            string boundary = sortedLzs[0].GetDate6();
            // Holds the latest array per key across all groups applied so far; each snapshot
            // copies its entries.
            var urState = new SortedDictionary<string, decimal[]>();
            int lzIdx = 0;

            void ApplyGroup(IGrouping<string, UmrechnungsprozenteEntry> group)
            {
                foreach (UmrechnungsprozenteEntry entry in group)
                {
                    // A later group overwrites a key it contains; keys absent from the group keep
                    // their earlier values.
                    urState[entry.ReferenceLt.Index] = entry.GetUrArray();
                }
            }

            Preisperiode BuildSnapshot(int id)
            {
                var p = new Preisperiode { Id = id };
                foreach (System.Collections.Generic.KeyValuePair<string, decimal[]> kvp in urState)
                {
                    // Copying the entries keeps this period's map fixed when later groups replace
                    // values in urState.
                    p.PercentChangePerLt[kvp.Key] = kvp.Value;
                }
                return p;
            }

            // Drain LZs whose date6 < untilDate6 into the current period's active list.
            // Pass untilDate6 = null to drain all remaining LZs.
            void DrainLzsUntil(Preisperiode p, string untilDate6)
            {
                // lzIdx is shared by every call, so each month is assigned to exactly one period
                // and never revisited.
                while (lzIdx < sortedLzs.Count &&
                    (untilDate6 == null || string.Compare(sortedLzs[lzIdx].GetDate6(), untilDate6, System.StringComparison.Ordinal) < 0))
                {
                    p.ActiveLeistungszeitraeume.Add(sortedLzs[lzIdx++]);
                }
            }

            // A group dated in the first month itself is not applied here, so period 0 then gets
            // no months and the group starts period 1.
            int gi = 0;
            // Apply all groups before the first LZ
            while (gi < groupedByDate.Count && string.Compare(groupedByDate[gi].Key, boundary, System.StringComparison.Ordinal) < 0)
            {
                ApplyGroup(groupedByDate[gi++]);
            }

            // Base period: no LZs fall into this range yet
            Preisperiode basePeriod = BuildSnapshot(0);
            // With no groups left, all months go to period 0.
            DrainLzsUntil(basePeriod, gi < groupedByDate.Count ? groupedByDate[gi].Key : null);
            Add(basePeriod);

            int periodId = 1;

            // Example: months 2024-01..06, groups 202403 and 202405. Period 0 gets 01 and 02.
            // After applying 202403, month 03 precedes 202405, so period 1 gets 03 and 04. After
            // applying 202405, period 2 gets 05 and 06.
            while (gi < groupedByDate.Count)
            {
                ApplyGroup(groupedByDate[gi++]);
                string nextUmrDate = gi < groupedByDate.Count ? groupedByDate[gi].Key : null;

                // All LZs consumed — flush remaining groups then done
                if (lzIdx >= sortedLzs.Count)
                {
                    while (gi < groupedByDate.Count)
                    {
                        ApplyGroup(groupedByDate[gi++]);
                    }
                    Add(BuildSnapshot(periodId++));
                    break;
                }

                // Only create a period when a LZ needs it
                if (nextUmrDate == null || string.Compare(sortedLzs[lzIdx].GetDate6(), nextUmrDate, System.StringComparison.Ordinal) < 0)
                {
                    var p = BuildSnapshot(periodId++);
                    DrainLzsUntil(p, nextUmrDate);
                    Add(p);
                }
            }
        }

        protected override AvaCollection<Preisperiode> GetCollectionConstructor()
        {
            return new PreisperiodeCollection();
        }

        protected override Preisperiode Copy(Preisperiode item)
        {
            return new Preisperiode(item);
        }
    }
}

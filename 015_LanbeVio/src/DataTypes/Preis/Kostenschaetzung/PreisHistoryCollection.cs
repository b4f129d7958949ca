/*
 * Keeps the price history of one estimate position, keyed by each entry's Index, and derives
 * statistics from the active entries. Mean, spread and minimum each re-express every active price
 * in the current index, taken from the last active entry, before combining the prices. New entries
 * go through AddSafe or TryAddSafe. These reject or ignore entries whose origin is already present
 * and merge origin-less duplicates when asked to. Otherwise they hand the entry to AddStoredEntry,
 * which appends a numeric Mfv suffix when keys collide. Because Index depends on mutable fields,
 * UpdateIndex rebuilds all keys after an entry is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    public class PreisHistoryCollection : AvaCollection<PreisHistory>
    {
        protected override AvaCollection<PreisHistory> GetCollectionConstructor()
        {
            return new PreisHistoryCollection();
        }

        protected override PreisHistory Copy(PreisHistory item)
        {
            return new PreisHistory(item);
        }

        /// <summary>
        /// Splits an old mean price with a known minimum into history entries. With a total of 0
        /// nothing is added, and if the minimum equals the mean a single old-format entry is added.
        /// Otherwise the deviation d = mean − min gives a low entry at mean − d and a high one at
        /// mean + d. For example, mean 100 and minimum 80 give entries of 80 and 120, whose average
        /// is the mean again.
        /// </summary>
        public void InitFromOld(decimal min, PreisClass mittelPreis, PreisIndex pi)
        {
            if (mittelPreis.Gesamtpreis == 0)
            {
                return;
            }
            if (mittelPreis.Gesamtpreis == min)
            {
                PreisHistory preis = new PreisHistory(mittelPreis, pi);
                Add(preis);
                return;
            }
            PreisClass preisClassDev = PreisClass.SubtractPreis(mittelPreis, min, false);
            PreisClass preisClassMin = PreisClass.SubtractPreis(mittelPreis, preisClassDev, false);
            PreisClass preisClassMax = PreisClass.AddPreis(mittelPreis, preisClassDev, false);
            PreisHistory phMin = new PreisHistory(preisClassMin, pi);
            PreisHistory phMax = new PreisHistory(preisClassMax, pi);
            // Both entries share the same name and normally the same date string, so this suffix
            // keeps the high entry's Index distinct from the low one's.
            phMax.Mfv = "001";
            Add(phMin);
            Add(phMax);
            return;
        }

        /// <summary>
        /// Built anew on each access as a list of the entries whose Active flag is set.
        /// </summary>
        public List<PreisHistory> ActiveValues
        {
            get
            {
                return Dictionary.Values.Where(v => v.Active).ToList();
            }
        }

        /// <summary>
        /// Arithmetic mean of the active prices after each is indexed to the current index. Each
        /// indexed price is scaled by 1/count and the results are summed, so 100 and 200 give 150.
        /// With no active entries the result is an empty price.
        /// </summary>
        public PreisClass GetMittelpreis()
        {
            PreisIndex pi = GetPreisIndex();
            PreisClass res = new PreisClass();
            foreach (PreisHistory h in ActiveValues)
            {
                res.AddPreis(PreisClass.MultiplyPreis(SchaetzDatenPreis.GetIndexedPreis(h.Preis, h.PreisIndex, pi), 1 / (decimal)ActiveValues.Count, false), false);
            }
            return res;
        }

        /// <summary>
        /// Mean absolute deviation of the indexed active totals from the mean total. For 100 and
        /// 200 the mean is 150 and the result is 50. Returns 0 when nothing is active.
        /// </summary>
        public decimal GetPreisstreuung()
        {
            List<PreisHistory> lh = ActiveValues;
            if (lh.Count == 0)
            {
                return 0;
            }
            decimal res = 0;
            decimal mp = GetMittelpreis().Gesamtpreis;
            foreach (PreisHistory h in lh)
            {
                res += Math.Abs(mp - SchaetzDatenPreis.GetIndexedPreis(h.Preis, h.PreisIndex, GetPreisIndex()).Gesamtpreis);
            }
            return res / lh.Count;
        }

        /// <summary>
        /// Smallest indexed active total after multiplying each by its MinPreisFactor (0 counts as
        /// 1), capped at the mean. Totals 100 with factor 0.9 and 200 with factor 1 give 90.
        /// Factors 2 and 1.6 on the same totals would give 200 and 320, so the result is capped to
        /// the mean of 150. Returns 0 when nothing is active.
        /// </summary>
        public decimal GetMinPreis()
        {
            PreisIndex pi = GetPreisIndex();
            PreisClass res = null;
            foreach (PreisHistory h in ActiveValues)
            {
                PreisClass pc = SchaetzDatenPreis.GetIndexedPreis(h.Preis, h.PreisIndex, pi);
                decimal factor = h.MinPreisFactor == 0 ? 1 : h.MinPreisFactor;
                if (res == null || res.Gesamtpreis > (pc.Gesamtpreis * factor))
                {
                    res = PreisClass.MultiplyPreis(pc, factor, true);
                }
            }
            if (res == null)
            {
                return 0;
            }
            else if (GetMittelpreis().Gesamtpreis < res.Gesamtpreis)
            {
                res = GetMittelpreis();
            }
            return res.Gesamtpreis;
        }

        public PreisIndex GetPreisIndex()
        {
            // The last active entry in the dictionary's enumeration defines the reference index.
            // Without any active entry, all indices are 100.
            PreisHistory lastEl = Dictionary.Values.LastOrDefault(v => v.Active);
            if (lastEl == null)
            {
                return new PreisIndex();
            }
            return lastEl.PreisIndex;
        }

        /// <summary>
        /// Highest Preisanteile mode among all entries, active or not, by the enum's numeric order.
        /// Returns NichtGesetzt for an empty collection.
        /// </summary>
        public PreisanteileMode GetMode()
        {
            PreisanteileMode res = PreisanteileMode.NichtGesetzt;
            foreach (PreisHistory v in Dictionary.Values)
            {
                if (v.Preis.Mode > res)
                {
                    res = v.Preis.Mode;
                }
            }
            return res;
        }

        /// <summary>
        /// Throws when two or more stored entries share the new entry's origin, or when exactly one
        /// does but holds a different price. If that one entry holds the same price, the call adds
        /// nothing. When duplicates are not allowed, an origin-less entry overwrites a data-equal
        /// entry instead of being added.
        /// </summary>
        public void AddSafe(PreisHistory ph, bool allowDuplicates = true)
        {
            List<PreisHistory> sameOrigin = Dictionary.Values.Where(pr => pr.HasSameOrigin(ph)).Take(2).ToList();
            if (sameOrigin.Count > 1)
            {
                throw new InvalidOperationException(GetOriginConflictMessage(ph));
            }
            if (sameOrigin.Count == 1)
            {
                if (!sameOrigin[0].Preis.IsEqual(ph.Preis))
                {
                    throw new InvalidOperationException(GetDifferentPriceMessage(ph));
                }
                return;
            }
            if (!allowDuplicates && !ph.HasOrigin)
            {
                PreisHistory existing = Dictionary.Values.FirstOrDefault(pr => pr.IsDataEqual(ph));
                if (existing != null)
                {
                    // The overwritten entry keeps its own suffix and becomes active again.
                    // UpdateIndex then re-keys the collection, because the new date can change its
                    // Index.
                    string mfv = existing.Mfv;
                    existing.Update(ph);
                    existing.Mfv = mfv;
                    existing.Active = true;
                    UpdateIndex();
                    return;
                }
            }
            AddStoredEntry(ph);
        }

        /// <summary>
        /// Runs the same origin checks as AddSafe but reports failures as warnings and returns
        /// false, so the AddSafe call that follows can no longer throw. True is also returned when
        /// AddSafe adds nothing because an entry of the same origin already has an equal price.
        /// </summary>
        public bool TryAddSafe(PreisHistory ph, Error.AvaError ae, string prefix, bool allowDuplicates = true)
        {
            List<PreisHistory> sameOrigin = Dictionary.Values.Where(pr => pr.HasSameOrigin(ph)).Take(2).ToList();
            if (sameOrigin.Count > 1)
            {
                ae.OnError(prefix, Error.ErrorType.Warning, GetOriginConflictMessage(ph), new object[] { });
                return false;
            }
            if (sameOrigin.Count == 1 && !sameOrigin[0].Preis.IsEqual(ph.Preis))
            {
                ae.OnError(prefix, Error.ErrorType.Warning, GetDifferentPriceMessage(ph), new object[] { });
                return false;
            }
            AddSafe(ph, allowDuplicates);
            return true;
        }

        public static string GetDifferentPriceMessage(PreisHistory ph)
        {
            return string.Format(Properties.Resources.PreisHistory_DifferentPriceIgnored, ph.ProjektName, ph.LvName, ph.BieterName);
        }

        public static string GetOriginConflictMessage(PreisHistory ph)
        {
            return $"Mehrere Preishistorie-Einträge für Projekt '{ph.ProjektName}', LV '{ph.LvName}', Bieter '{ph.BieterName}' vorhanden. Bitte die Herkunft der Dubletten zuerst einzeln bearbeiten; diese Herkunft wurde nicht übernommen.";
        }

        /// <summary>
        /// If the key is taken, the suffix is set to "000", "001" and so on until the Index is
        /// free. This changes the Mfv of the passed entry itself.
        /// </summary>
        internal void AddStoredEntry(PreisHistory ph)
        {
            if (Dictionary.ContainsKey(ph.Index))
            {
                int cnt = 0;
                while (true)
                {
                    ph.Mfv = cnt.ToString("000");
                    if (!Dictionary.ContainsKey(ph.Index))
                    {
                        Add(ph);
                        break;
                    }
                    cnt++;
                }
                return;
            }
            Add(ph);
        }

        /// <summary>
        /// Clears the dictionary and re-adds every entry so the keys match the current Index
        /// values. Entries whose keys now collide get fresh suffixes in enumeration order.
        /// </summary>
        public override void UpdateIndex()
        {
            List<PreisHistory> lph = Dictionary.Values.ToList();
            Dictionary.Clear();
            foreach (PreisHistory ph in lph)
            {
                AddStoredEntry(ph);
            }
        }

        /// <summary>
        /// Also true for an empty collection, because All succeeds when there are no elements.
        /// </summary>
        public bool OnlyBestandsdaten
        {
            get
            {
                return Dictionary.Values.All(h => h.DataType == PreisHistory.Type.OldFormat);
            }
        }

        /// <summary>
        /// Deactivates every existing entry and adds a new origin-less manual entry with the given
        /// index. The new entry is then the only active one, so it alone defines GetPreisIndex.
        /// </summary>
        public PreisHistory CreateManualInputItem(PreisIndex pi)
        {
            foreach (PreisHistory v in Dictionary.Values)
            {
                v.Active = false;
            }
            PreisHistory phi = new PreisHistory(pi);
            AddSafe(phi);
            return phi;
        }

        /// <summary>
        /// Selects manual and bid-comparison entries whose project, LV and bidder names contain the
        /// given filters, ignoring case. An empty or null filter matches any value, and null names
        /// count as empty.
        /// </summary>
        public PreisHistoryCollection GetEntriesFromKenndaten(string project, string lv, string bieter)
        {
            PreisHistoryCollection res = new PreisHistoryCollection();
            foreach (PreisHistory h in this)
            {
                if (h.DataType == PreisHistory.Type.ManualInput || h.DataType == PreisHistory.Type.SpiegelPreis)
                {
                    if (!string.IsNullOrEmpty(project))
                    {
                        if (!(h.ProjektName ?? "").Contains(project, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                    }
                    if (!string.IsNullOrEmpty(lv))
                    {
                        if (!(h.LvName ?? "").Contains(lv, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                    }
                    if (!string.IsNullOrEmpty(bieter))
                    {
                        if (!(h.BieterName ?? "").Contains(bieter, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                    }
                    res.Add(h);
                }
            }
            return res;
        }

        public PreisHistoryCollection() : base(true)
        {
        }
    }
}

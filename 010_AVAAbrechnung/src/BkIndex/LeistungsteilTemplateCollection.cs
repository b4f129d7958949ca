using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;

namespace AVAAbrechnung.BkIndex
{
    public class LeistungsteilTemplateCollection : AvaCollection<LeistungsteilTemplate>
    {
        public int? DefaultLt = null;
        public string DefaultLtName = null;
        public bool CreateEmptyLts = false;

        public LeistungsteilTemplateCollection() : base(true)
        {
        }

        protected override AvaCollection<LeistungsteilTemplate> GetCollectionConstructor()
        {
            return new LeistungsteilTemplateCollection();
        }

        /// <summary>
        /// Returns the same instance, so a copied collection shares its template objects with the
        /// original.
        /// </summary>
        protected override LeistungsteilTemplate Copy(LeistungsteilTemplate item)
        {
            return item;
        }

        /// <summary>
        /// Builds the set of distinct LTs named by the templates, plus the default LT when both its
        /// number and name are set. For a number that appears twice, the first name seen is kept
        /// and any differing later name is reported as an error rather than replacing it.
        /// </summary>
        public LeistungsteilCollection GetLts(AvaError ae)
        {
            var ret = new LeistungsteilCollection();

            foreach (var template in this)
            {
                // A number of 0 or below means the template assigns no LT, so it yields no entry.
                if (template.LtNumber < 1) continue;

                var lt = new Leistungsteil(template.LtNumber, template.LtName);
                
                if (ret.Contains(lt))
                {
                    if (ret[lt.Index].Bezeichnung != template.LtName)
                    {
                        ae.OnError("LT-Zuordnung", ErrorType.Error, "Leistungsteil {0} '{1}' existiert bereits unter dem Namen '{2}'", template.LtName, lt.Bezeichnung, ret[lt.Index].Bezeichnung);
                    }
                }
                else
                {
                    ret.Add(lt);
                }
            }

            // The default LT is added only when it has a name as well as a number, so
            // ApplyToPositions can find DefaultLt in the result only if this holds or a template
            // already uses that number.
            if (DefaultLt != null && !string.IsNullOrEmpty(DefaultLtName))
            {
                var lt = new Leistungsteil((int)DefaultLt, DefaultLtName);

                if (ret.Contains(lt))
                {
                    if (ret[lt.Index].Bezeichnung != DefaultLtName)
                    {
                        ae.OnError("LT-Zuordnung", ErrorType.Error, "Leistungsteil {0} '{1}' existiert bereits unter dem Namen '{2}'", DefaultLtName, lt.Bezeichnung, ret[lt.Index].Bezeichnung);
                    }
                }
                else
                {
                    ret.Add(lt);
                }
            }

            return ret;
        }
        /// <summary>
        /// Applies the templates to the positions in two passes. First, each template LT that
        /// already exists in ltCol has its name overwritten when it differs, and the change is
        /// reported. A missing LT is added only when createUnusedLts is set. Second, positions are
        /// grouped per used Leistungsbuch and each group is given an LT by position-number prefix,
        /// with DefaultLt covering whatever is left.
        /// </summary>
        public void ApplyToPositions(PositionCollection positions, LeistungsteilCollection ltCol, bool createUnusedLts, AvaError ae)
        {
            var usedLbs = positions.GetUsedLBs();
            var templateLts = GetLts(ae);

            foreach (Leistungsteil lt in templateLts)
            {
                if (ltCol.Contains(lt.Index))
                {
                    Leistungsteil existing = ltCol[lt.Index];
                    if (existing.Bezeichnung != lt.Bezeichnung)
                    {
                        ae.OnError("LT importieren", ErrorType.Error, "Leistungsteil {0} '{1}' wurde auf '{2}' geändert!", existing.Index, existing.Bezeichnung, lt.Bezeichnung);
                        existing.Bezeichnung = lt.Bezeichnung;
                    }
                }
                else
                {
                    if (createUnusedLts) ltCol.Add(lt);
                }
            }
            foreach (Leistungsbuch lb in usedLbs)
            {
                var map = GetPosLtMap(lb, ae);
                // Only positions with a set Einheit take part, so positions without one keep their
                // LT untouched.
                var lbPositions = positions.Where(pos => EinheitClass.IsSet(pos.Einheit) && pos.Leistungsbuch == lb).ToList();
                var posNumbersGrouped = new Dictionary<string, List<Position>>();

                foreach (var pos in lbPositions)
                {
                    // Positions that print the same number are grouped, so every entry sharing a
                    // number always receives the same LT.
                    string key = pos.PrintPosNumber(false, false, false, "", true);
                    if (!posNumbersGrouped.ContainsKey(key))
                        posNumbersGrouped[key] = new List<Position>();
                    posNumbersGrouped[key].Add(pos);
                }
                List<string> remainingPosNumbers = posNumbersGrouped.Keys.ToList();
                // A book with no matching positions needs no mapping work.
                if (remainingPosNumbers.Count == 0) continue;

                // The map comes from GetPosLtMap sorted by key length descending, so longer
                // prefixes are tried first. For example, with keys "0101" and "01", number
                // "010105" is claimed by "0101", removed from the remaining list, and never
                // reassigned by "01".
                foreach (var entry in map)
                {
                    // The ToList snapshot is needed because matched numbers are removed from
                    // remainingPosNumbers inside this loop.
                    foreach (var posNumber in remainingPosNumbers.Where(p => p.StartsWith(entry.Key)).ToList())
                    {
                        foreach (var pos in posNumbersGrouped[posNumber])
                        {
                            Leistungsteil lt = null;

                            // LTs are looked up by the number formatted with two digits, e.g. 3
                            // becomes "03". Template LTs are copied into ltCol only when first
                            // used here.
                            if (ltCol.Contains(entry.Value.ToString("00")))
                            {
                                lt = ltCol[entry.Value.ToString("00")];
                            }
                            else if (templateLts.Contains(entry.Value.ToString("00")))
                            {
                                lt = templateLts[entry.Value.ToString("00")];
                                ltCol.Add(lt);
                            }
                            if (lt != null) pos.Leistungsteil = lt.Index;
                        }
                        // The number is removed even when no LT was found, so such positions keep
                        // their old LT and are also excluded from the default below.
                        remainingPosNumbers.Remove(posNumber);
                    }
                }

                // Every number left unmatched by any prefix falls back to the default LT, provided
                // GetLts produced an LT with that number.
                if (DefaultLt != null)
                {
                    foreach (var posNumber in remainingPosNumbers)
                    {
                        var lt = templateLts.FirstOrDefault(x => x.Number == DefaultLt);

                        if (lt != null)
                        {
                            foreach (var pos in posNumbersGrouped[posNumber])
                            {
                                pos.Leistungsteil = lt?.Index ?? "";
                            }
                            if (!ltCol.Contains(lt)) ltCol.Add(lt);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps printed position numbers (used as prefixes) of the given book to LT numbers, drawn
        /// from every template's PosMap entry for lb.Index. On conflicting assignments the first
        /// template wins and the later one is reported and ignored.
        /// </summary>
        public Dictionary<string, int> GetPosLtMap(Leistungsbuch lb, AvaError ae)
        {
            var map = new Dictionary<string, int>();
            foreach (var template in this)
            {
                if (template.PosMap.Contains(lb.Index))
                {
                    foreach (var posNumberIndex in template.PosMap[lb.Index].PosNumbers)
                    {
                        var posNumber = new TextIndexClass(posNumberIndex, false, lb, ae);
                        string key = posNumber.PrintPosNumber(false, "", true);

                        if (map.ContainsKey(key))
                        {
                            if (map[key] != template.LtNumber)
                            {
                                ae.OnError("LT-Zuordnung", ErrorType.Error, "Position {0} wird bereits LT '{1}' zugewiesen - Angabe LT '{2}' ignoriert", posNumber.PrintPosNumber(false, "Z", false), map[key], template.LtNumber);
                            }
                        }
                        else
                        {
                            map.Add(key, template.LtNumber);
                        }
                    }
                }
            }
            // Ordering by descending key length lets ApplyToPositions match the most specific
            // prefix first.
            return map.OrderByDescending(x => x.Key.Length).ToDictionary(x => x.Key, x => x.Value);
        }
    }
}

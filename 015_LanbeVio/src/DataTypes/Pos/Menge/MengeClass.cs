/*
 * Holds the quantities of a position as a collection of entries, each tagged with a quantity type
 * and an optional calculation group, price group and filter. SetMenge, AddMenge and MergeMenge
 * write quantities. The GetSum family reads them: it filters entries by those tags, sums them with
 * per-entry rounding and can then apply the unit-dependent rounding of RoundMenge. After import,
 * ResolveGroupReferences must run first, turning stored group keys into the group objects that the
 * sum filters compare against.
 */
using System;
using System.Collections.Generic;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Pos.Attributes;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel;
using System.Linq;

namespace LanbeVio.DataTypes.Pos.Menge {
    [Serializable]
    public class MengeClass {
        public MengenEntryCol Entries;

        public MengeClass() {
            Entries = new MengenEntryCol();
        }

        public MengeClass(MengeClass m) {
            Entries = (MengenEntryCol)m.Entries.ItemCopy();
        }

        /// <summary>
        /// Starts empty and appends each given Menge in turn, so entries that share type,
        /// calculation group and price group across the inputs are summed into one.
        /// </summary>
        public MengeClass(params MengeClass[] mengen) : this() {
            foreach (var menge in mengen) {
                MergeMenge(menge, true);
            }
        }

        #region Operators on Entries

        /// <summary>
        ///   merge two Mengen
        /// </summary>
        /// <param name="menge"></param>
        /// <param name = "addMenge"></param>
        public void MergeMenge(MengeClass menge, bool addMenge) {
            //neue ids für die mengen
            if (!addMenge) {
                Entries.Clear();
            }
            else {
                // When appending, the existing entries are renumbered first so that
                // GetNextFreeNumber hands the merged entries Ids that follow them.
                Entries.ReNumberList();
            }
            int idmax = Entries.GetNextFreeNumber(1);
            //append the others
            foreach (var me in menge.Entries) {
                var newEntry = new MengenEntry(me);
                newEntry.Id = idmax;
                ++idmax;
                // The appending Add folds an entry into an existing one with the same type,
                // calculation group and price group, summing values rounded to three decimals:
                // 1.2345 plus 2.0001 gives 1.235 + 2.000 = 3.235. The Id taken for a folded entry
                // stays unused.
                Entries.Add(newEntry, true);
                Entries.UpdateIndex();
            }
        }

        /// <summary>
        /// Replaces rather than adds: it removes every entry of the type, or of every type when
        /// type is None, that has the same calculation group, whatever its price group. A value of
        /// zero leaves those entries removed and adds nothing.
        /// </summary>
        public void SetMenge(MType type, Decimal value, ICalcGroup cg = null, IPriceGroup pg = null) {
            foreach (var m in Entries.ToList()) {
                if (type == MType.None || m.Type == type) {
                    if (cg == m.CalcGroup) {
                        Entries.Remove(m);
                    }
                }
            }
            if (Entries.Count > 0) {
                Entries.ReNumberList();
                Entries.UpdateIndex();
            }
            if (value == 0) {
                return;
            }
            // The new Id is one past the count, which follows on from the renumbering above.
            var newMenge = new MengenEntry(Entries.Count + 1, type, value, cg, pg);
            Entries.Add(newMenge);
        }

        /// <summary>
        /// Always appends a separate entry through the base Add, so repeated calls for the same
        /// type and groups pile up as distinct entries that GetSum adds together.
        /// </summary>
        public void AddMenge(MType type, Decimal value, ICalcGroup cg = null, IPriceGroup pg = null, ICalcFilter cf = null) {
            var newMenge = new MengenEntry(Entries.Count + 1, type, value, cg, pg, cf);
            Entries.Add(newMenge);
        }

        public Decimal GetSum(EinheitClass eh, SettingsMengenRounding mro, List<ICalcGroup> cgList, IPriceGroup pg = null, ICalcFilter cf = null, MType mType = MType.None) {
            return RoundMenge(GetSum(cgList, pg, cf, mType), eh, mro);
        }

        /// <summary>
        /// A null cg is wrapped into a one-item list and then matches only entries that have no
        /// calculation group.
        /// </summary>
        public Decimal GetSum(EinheitClass eh, SettingsMengenRounding mro, ICalcGroup cg = null, IPriceGroup pg = null, ICalcFilter cf = null, MType mType = MType.None) {
            return RoundMenge(GetSum(new List<ICalcGroup> {
                cg
            }, pg, cf, mType), eh, mro);
        }

        public Decimal GetSum(EinheitClass eh, MengenSelectParams msp) {
            return RoundMenge(GetSumNotRounded(msp), eh, msp.Mro);
        }

        /// <summary>
        /// Disabled entries are left out of every other sum, so this is the only rounded way to
        /// read them; it takes only those without a calculation group, across all price groups and
        /// filters.
        /// </summary>
        public Decimal GetSumDisabled(EinheitClass eh, SettingsMengenRounding mro) {
            return RoundMenge(GetSum(new List<ICalcGroup> {
                null
            }, null, null, MType.Disabled), eh, mro);
        }

        /// <summary>
        /// Sums, unrounded, the groups the dictionary enumerates before cg: with groups A, B, C and
        /// cg C the result is sum(A) + sum(B). If cg's Index is not among the keys, every group is
        /// included, and a null cg gives 0.
        /// </summary>
        public Decimal GetSumBeforeCalcGroup(ICalcGroup cg, Dictionary<string, ICalcGroup> list, IPriceGroup pg, ICalcFilter cf) {
            Decimal sum = 0;
            if (cg == null) {
                return sum;
            }
            foreach (var kvp in list) {
                if (cg.Index == kvp.Key) {
                    break;
                }
                sum += GetSum(new List<ICalcGroup> {
                    kvp.Value
                }, pg, cf);
            }
            return sum;
        }

        public Decimal GetSumNotRounded(MengenSelectParams msp) {
            return GetSum(msp.CalcGroups, msp.PriceGroup, msp.CalcFilter, msp.Type);
        }

        #endregion

        public virtual void ResetMenge() {
            Entries.Clear();
        }

        /// <summary>
        ///   summiert alle angegebenen Mengen auf
        /// </summary>
        /// <param name="cgList"></param>
        /// <param name="pg"></param>
        /// <param name="cf"> </param>
        /// <param name="mType"> </param>
        /// <param name="precision"> </param>
        /// <returns></returns>
        public Decimal GetSum(List<ICalcGroup> cgList, IPriceGroup pg, ICalcFilter cf, MType mType = MType.None, Decimal precision = 0.001m) {
            Decimal ret = 0;
            foreach (var cg in cgList) {
                // When exactly one non-null group is requested and no entry carries its Index with
                // the requested price group and type, entries without any calculation group are
                // counted for it instead.
                var usingEmpty = cgList.Count == 1 && cg != null && !Entries.Any(e => e.CalcGroup?.Index == cg.Index && (pg == null || e.PriceGroup?.GetIndex() == pg.GetIndex()) && (mType == MType.None || mType == e.Type));
                foreach (var me in Entries) {
                    // An inactive group contributes nothing, since every entry is skipped for it.
                    if (cg != null && !cg.IsActive()) {
                        continue;
                    }
                    //disabled is only returned by explicitley by MType Disabled
                    if (me.Type == MType.Disabled && mType != MType.Disabled) {
                        continue;
                    }
                    //both calculation group and price group reference
                    //must be resolved now
                    if (me.CalcGroup != cg && !(usingEmpty && me.CalcGroup == null)) {
                        continue;
                    }
                    if (pg != null) {
                        if (me.PriceGroup?.GetIndex() != pg.GetIndex()) {
                            continue;
                        }
                    }
                    if (cf != null) {
                        // The filter is compared by reference, whereas the price group above is
                        // compared by its index.
                        if (cf != me.CalcFilter) {
                            continue;
                        }
                    }
                    if (mType != MType.None) {
                        if (mType != me.Type) {
                            continue;
                        }
                    }
                    // Each value is rounded to the precision before adding, so 1.2345 with
                    // precision 0.001 becomes 1.235; precision must not be zero. A group listed
                    // twice in cgList is counted twice.
                    ret += Math.Round(me.Value / precision, MidpointRounding.AwayFromZero) * precision;
                }
            }
            return ret;
        }

        /// <summary>
        ///   setzt alle Mengen des MengenTyp 'mt' zurück auf Null
        /// </summary>
        /// <param name="mt"></param>
        /// <param name="cg"></param>
        public void ResetTypeToZero(MType mt, ICalcGroup cg = null) {
            // Removes the matching entries rather than storing zero, which the sums treat the same
            // way. Looping over a ToList copy allows removal during the loop, and the default cg
            // of null targets only entries without a group.
            foreach (var me in Entries.ToList()) {
                if (me.Type == mt && me.CalcGroup == cg) {
                    Entries.Remove(me);
                }
            }
        }

        /// <summary>
        /// Returns the quantity unchanged when rounding is off or the unit type is excluded.
        /// Otherwise it applies RoundAufschlag as a percentage surcharge and rounds to a multiple
        /// of RoundMultiplier, which must be non-zero. For example, 12.2 with multiplier 0.5 is
        /// 24.4 steps, so rounding up gives 12.5 and rounding to nearest gives 12.0.
        /// </summary>
        public static Decimal RoundMenge(Decimal menge, EinheitClass einheit, SettingsMengenRounding mro) {
            if (mro != null && mro.EnableRound) {
                if (!mro.AllowRoundOfPa && EinheitClass.ToEinheitTyp(einheit) == EinheitTyp.Pa) {
                    return menge;
                }
                if (!mro.AllowRoundOfStk && EinheitClass.ToEinheitTyp(einheit) == EinheitTyp.Stk) {
                    return menge;
                }
                if (!mro.AllowRoundOfVe && EinheitClass.ToEinheitTyp(einheit) == EinheitTyp.Ve) {
                    return menge;
                }
                if (mro.RoundAufschlag != 0) {
                    menge *= 1 + mro.RoundAufschlag / 100;
                }
                if (mro.RoundAlwaysUp) {
                    return Math.Ceiling(menge / mro.RoundMultiplier) * mro.RoundMultiplier;
                }
                return Math.Round(menge / mro.RoundMultiplier, MidpointRounding.AwayFromZero) * mro.RoundMultiplier;
            }
            return menge;
        }

        /// <summary>
        /// An entry whose calculation group key cannot be found is dropped with a warning, while an
        /// unknown price group key only warns and leaves the entry's PriceGroup as it was. The
        /// import keys are cleared afterwards so a repeated call does not process them again;
        /// looping over a ToList copy allows the removals.
        /// </summary>
        public void ResolveGroupReferences(Dictionary<string, ICalcGroup> calcGroups, Dictionary<string, IPriceGroup> priceGroups, AvaError ae) {
            foreach (var m in Entries.ToList()) {
                if (!string.IsNullOrEmpty(m.CalcGroupImport)) {
                    if (calcGroups.TryGetValue(m.CalcGroupImport, out var calcGroup)) {
                        m.CalcGroup = calcGroup;
                        if (false) { // no Materialmengen variant groups in this version
                            //do not assign Materialmengen Variant to entry, remove it
                            Entries.Remove(m);
                        }
                    }
                    else {
                        ae.OnError("Mengenreferenz", ErrorType.Warning,
                            "Gruppenreferenz '{0}' konnte nicht aufgelöst werden, Menge wird entfernt", m.CalcGroupImport);
                        Entries.Remove(m);
                    }
                    m.CalcGroupImport = null;
                }
                if (!string.IsNullOrEmpty(m.PriceGroupImport)) {
                    if (priceGroups.TryGetValue(m.PriceGroupImport, out var priceGroup)) {
                        m.PriceGroup = priceGroup;
                    }
                    else {
                        ae.OnError("Mengenreferenz", ErrorType.Warning,
                            "Preisreferenz '{0}' konnte nicht aufgelöst werden", m.PriceGroupImport);
                    }
                    m.PriceGroupImport = null;
                }
            }
        }

        public bool IsEqual(MengeClass m) {
            return Entries.IsEqual(m.Entries);
        }

        public static MengeClass Copy(MengeClass m1) {
            return m1 != null ? new MengeClass(m1) : null;
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; otherwise the entries are compared
        /// through the collection's IsEqual.
        /// </summary>
        public static bool IsEqual(MengeClass m1, MengeClass m2) {
            if (m1 == null) {
                if (m2 == null) {
                    return true;
                }
                return false;
            }
            if (m2 == null) {
                return false;
            }
            return (m1.IsEqual(m2));
        }

        /// <summary>
        /// Lists each non-null calculation group once, in order of first appearance, using the
        /// list's default equality.
        /// </summary>
        public List<ICalcGroup> GetCalcGroups() {
            var retList = new List<ICalcGroup>();
            foreach (var me in Entries) {
                if (me.CalcGroup != null) {
                    if (!retList.Contains(me.CalcGroup)) {
                        retList.Add(me.CalcGroup);
                    }
                }
            }
            return retList;
        }
    }
}

/*
 * Builds a quantity and cost evaluation from a measurement calculation. InitFromAmBr walks the
 * measurement items and turns each allowed formula line into a KmData row. The row's Index is made
 * from the configured sort ranks, and rows with the same index are merged. A second pass totals
 * price times quantity for each value of the first sort rank, adds sum lines from InitSumLine
 * where a group calls for one, and keeps a running TotalSum. Sum lines are rows with no Menge,
 * which IsSumLine and GetGesamtpreis depend on, and the other collection methods read the finished
 * rows.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AVAAbrechnung.KostenMengen
{
    public class KmData : IAvaCollectionItem
    {
        public string Index { get; set; }
        /// <summary>
        /// Sum lines leave this null unless the first sort rank is the position number and that
        /// position is found; GetPositions skips null entries.
        /// </summary>
        public LanbeVio.DataTypes.Pos.Position PosRef;
        public string PosNumber;
        public AuswertungsZeitraum Az;
        /// <summary>
        /// Set only when SortByAmBl or RestrictAmBl is on, otherwise null on detail rows.
        /// </summary>
        public AbreAmBl AmBl;
        public string Lz;
        public AuswertungsKennZeichen Akz;
        public string Stichwort;
        public decimal? Menge;
        public EinheitClass Einheit;
        public PositionPreis Preis;

        /// <summary>
        /// InitSumLine never sets Menge, so a null quantity is what marks a sum line.
        /// </summary>
        public bool IsSumLine => !Menge.HasValue;

        /// <summary>
        /// Builds the merge key: the prefix, then for each rank in csrList its matching value
        /// followed by '|', then amBl. For example, ranks [PosNumber, Az] with prefix "", posNumber
        /// "01.02", az "A1" and amBl "" give "01.02|A1|". Rows with equal keys are merged by
        /// InitFromAmBr, so changing the rank order changes which rows merge.
        /// </summary>
        public static string GetIndex(string prefix, string posNumber, string az, string lz, string akz, string amBl, List<KmSortRank> csrList)
        {
            var sb = new StringBuilder(prefix);
            foreach (var csr in csrList)
            {
                // KmSortRank getters return a new object on every call, so a match here depends on
                // the == that applies to AvaEnumType, not on being the same object.
                if ((AvaEnumType)csr == (AvaEnumType)KmSortRank.PosNumber)
                {
                    sb.Append(posNumber);
                }
                else if ((AvaEnumType)csr == (AvaEnumType)KmSortRank.Az)
                {
                    sb.Append(az);
                }
                else if ((AvaEnumType)csr == (AvaEnumType)KmSortRank.Lz)
                {
                    sb.Append(lz);
                }
                else if ((AvaEnumType)csr == (AvaEnumType)KmSortRank.Akz)
                {
                    sb.Append(akz);
                }
                // The separator is appended even for a rank that matches none of the four cases,
                // so the key positions stay aligned.
                sb.Append('|');
            }
            sb.Append(amBl);

            return sb.ToString();
        }

        /// <summary>
        /// The sum key is the group's first-rank string plus '~', a character that follows digits,
        /// letters and '|' in ordinal order.
        /// </summary>
        public static string GetSumIndex(string sortIndex1)
        {
            return sortIndex1 + '~';
        }

        /// <summary>
        /// Gives one rank's value as text, which InitFromAmBr uses to detect where a first-rank
        /// group ends. With sortByAmBl the sheet index replaces any rank, so AmBl must be set.
        /// Position numbers come from the Lg base position, so rows whose positions share that base
        /// fall into one group.
        /// </summary>
        public string GetSortRankString(KmSortRank ksr, bool sortByAmBl)
        {
            if (sortByAmBl)
            {
                return AmBl.Index;
            }

            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.PosNumber)
            {
                return PosRef.GetBasePosition(LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg)
                    .PrintPosNumber(true, true, false, "", false);
            }
            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.Akz)
            {
                return Akz?.Index ?? "";
            }
            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.Az)
            {
                return Az?.Index ?? "";
            }
            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.Lz)
            {
                return Lz;
            }
            return "";
        }

        /// <summary>
        /// Object counterpart of GetSortRankString, passed to InitSumLine so the sum line can carry
        /// the group's sheet, mark, period or position.
        /// </summary>
        public object GetSortRankObject(KmSortRank ksr, bool sortByAmBl)
        {
            if (sortByAmBl)
            {
                return AmBl;
            }

            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.PosNumber)
            {
                return PosRef.GetBasePosition(LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg);
            }
            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.Akz)
            {
                return Akz;
            }
            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.Az)
            {
                return Az;
            }
            if ((AvaEnumType)ksr == (AvaEnumType)KmSortRank.Lz)
            {
                return Lz;
            }
            return "";
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            return false;
        }

        public static int GetLevel()
        {
            return 1;
        }
    }

    /// <summary>
    /// TotalSum holds the grand total that InitFromAmBr accumulates over all rows.
    /// </summary>
    public class KmDataCollection : AvaCollection<KmData>
    {
        public List<KmSortRank> SortOrder;
        public PreisClass TotalSum;

        public KmDataCollection()
            : base(true)
        {
        }

        protected override AvaCollection<KmData> GetCollectionConstructor()
        {
            return new KmDataCollection();
        }

        /// <summary>
        /// Returns the same object, so wherever the base collection uses Copy, rows stay shared
        /// rather than cloned.
        /// </summary>
        protected override KmData Copy(KmData item)
        {
            return item;
        }

        /// <summary>
        /// Each MblPosition sets the context (sheet, position, Lz, mark) that later MblFormel lines
        /// without their own references inherit. The caller's rr is changed along the way.
        /// </summary>
        public static KmDataCollection InitFromAmBr(DataControl dc, AusmassBerechnung amBr, KmaSettings kmaSettings, RechnungRestriction rr, AvaError ae)
        {
            var result = new KmDataCollection();
            LanbeVio.DataTypes.Pos.Position lgPos = null;
            result.TotalSum = new PreisClass();
            var rankPreis = new PreisClass();
            string lg = null;
            string lastSortRank1 = null;
            object lastSortRank1Object = null;
            AuswertungsKennZeichen akzDef = null;
            var akzCol = dc.AbreData.AkzCol;
            var prCol = ((AvaCollection<PositionPreis>)dc.AbreData.AbrePreise).ItemCopy();
            AbreAmBl lastAmBl = null;
            var isCol = (NachlassCollection)((AvaCollection<Nachlass>)dc.AbreData.Discounts).ItemCopy();
            // When discounts are applied, absolute discounts are removed from isCol and an
            // information message is reported, so GetDiscountedPosPreis sees only the other
            // discounts.
            if (kmaSettings.ConsiderNachlassAufschlag && isCol.ContainsAbsoluteNachlass)
            {
                isCol.RemoveAbsoluteNachlass();
                ae.OnError("Auswertung", ErrorType.Information, "Absolute Nachlässe wurden für die Berechnung entfernt!");
            }
            // Sets the caller's restriction so the rr passed to IsPosLineAllowed carries the
            // active calc groups.
            rr.Auftraege = kmaSettings.ActiveCalcGroups;
            var wipResult = new KmDataCollection();
            // Counts rows in the current first-rank group, starting at 1 when the first rank is
            // the position number. A sum line is written once the count passes 1. With PosNumber
            // first, a single detail row already gets one (1 + 1 = 2); other first ranks need two
            // rows (0 + 2 = 2). First() throws if SortRanks is empty.
            int currentSortRankCount = ((AvaEnumType)kmaSettings.SortRanks.First() == (AvaEnumType)KmSortRank.PosNumber ? 1 : 0);
            foreach (var item in amBr)
            {
                if (item is MblPosition mp)
                {
                    if (mp.AmBlReference is AbreAmBl ambl)
                    {
                        lastAmBl = ambl;
                    }
                    lgPos = mp.GetPosRef();
                    lg = mp.GetLz();
                    // Marks not found in akzCol fall back to a new AuswertungsKennZeichen.
                    akzDef = akzCol.Contains(item.GetAkz()) ? akzCol[item.GetAkz()] : new AuswertungsKennZeichen();
                }
                else if (item is MblFormel mf)
                {
                    // A formula line with its own sheet and position references stands alone;
                    // otherwise it takes the last sheet seen and the context of the preceding
                    // MblPosition.
                    bool isInfoLine = item != null && item.AmBlReference is AbreAmBl && item.PosReference != null;
                    var am = isInfoLine ? (AbreAmBl)item.AmBlReference : lastAmBl;
                    var pos = isInfoLine ? item.PosReference : lgPos;
                    // Lines whose sheet has no Az, or that come before any position, are skipped.
                    if (am?.Az != null && pos != null)
                    {
                        var lineLg = isInfoLine ? item.GetLz() : lg;
                        var lineAkz = isInfoLine ? item.GetAkz() : akzDef?.Index;

                        // Lines with no Lz, or refused by the restriction, are dropped.
                        if (lineLg != null && RechnungRestriction.IsPosLineAllowed(rr, pos, lineAkz, lineLg, am.Az))
                        {
                            var lineAkzDef = (akzCol.Contains(lineAkz) ? akzCol[lineAkz] : new AuswertungsKennZeichen());
                            // With SortByAmBl the sheet number leads the key, so rows group by
                            // sheet first. The sheet index is appended last whenever sheets are
                            // sorted or restricted, keeping rows from different sheets apart.
                            var index = KmData.GetIndex(
                                kmaSettings.SortByAmBl ? am.AmBlNumber + "|" : "",
                                pos.PrintPosNumber(false),
                                am.Az.Index,
                                lineLg,
                                lineAkzDef?.Index,
                                kmaSettings.SortByAmBl || kmaSettings.RestrictAmBl ? am.Index : "",
                                kmaSettings.SortRanks);

                            var nld = new KmData
                            {
                                Index = index,
                                PosRef = pos,
                                PosNumber = pos.PrintPosNumber(false),
                                Az = am.Az,
                                AmBl = kmaSettings.SortByAmBl || kmaSettings.RestrictAmBl ? am : null,
                                Lz = lineLg,
                                Akz = lineAkzDef,
                                Stichwort = pos.Stichwort,
                                Menge = mf.GetResult()
                            };

                            // The quantity is scaled by the factor from GetAbminderungForCg, and a
                            // row that ends at exactly zero is not recorded.
                            if (kmaSettings.ActiveCalcGroups != null)
                            {
                                var abmin = ((AbrePosition)pos).GetAbminderungForCg(kmaSettings.ActiveCalcGroups);
                                nld.Menge *= abmin;
                                if (nld.Menge == 0)
                                {
                                    continue;
                                }
                            }

                            nld.Einheit = pos.Einheit;
                            // The price is looked up by position index, or built from the position
                            // when none is stored.
                            nld.Preis = prCol.Contains(pos.Index) ? prCol[pos.Index] : new PositionPreisIndexed(new PositionPreis(pos));
                            if (kmaSettings.ConsiderPreisumrechnung)
                            {
                                // The row's Lz is turned into a LeistungsZeitraum for the price
                                // conversion, which needs the price to be a PositionPreisIndexed.
                                var aumr = new LeistungsZeitraum(nld.Lz);
                                nld.Preis = ((PositionPreisIndexed)nld.Preis).GetPreis(aumr, kmaSettings.NoRounding);
                            }
                            if (kmaSettings.ConsiderNachlassAufschlag)
                            {
                                nld.Preis = LanbeVio.Logics.Calculations.CalculationCore.GetDiscountedPosPreis(pos, nld.Preis.Copy(), isCol, kmaSettings.NoRounding);
                            }

                            // Merging adds quantities only, so the first row's price stays for the
                            // merged entry.
                            if (wipResult.Contains(nld))
                            {
                                var sne = wipResult[nld.Index];
                                sne.Menge += nld.Menge;
                            }
                            else
                            {
                                wipResult.Add(nld);
                            }
                        }
                    }
                }
            }
            // Second pass: splits the merged rows into groups by the first sort rank's string. A
            // group ends when that string changes, so groups form only from consecutive rows in
            // the order wipResult yields them.
            foreach (var item in wipResult)
            {
                var tmpSortRankString = item.GetSortRankString(kmaSettings.SortRanks.First(), kmaSettings.SortByAmBl);
                var tmpSortRankObject = item.GetSortRankObject(kmaSettings.SortRanks.First(), kmaSettings.SortByAmBl);
                if (lastSortRank1 == null)
                {
                    lastSortRank1 = tmpSortRankString;
                    lastSortRank1Object = item.GetSortRankObject(kmaSettings.SortRanks.First(), kmaSettings.SortByAmBl);
                }
                else if (lastSortRank1 != item.GetSortRankString(kmaSettings.SortRanks.First(), kmaSettings.SortByAmBl))
                {
                    // The finished group's sum line is added before the row that starts the next
                    // group.
                    if (currentSortRankCount > 1 || kmaSettings.OnlySums)
                    {
                        var sumLine = InitSumLine(dc, kmaSettings.SortRanks, kmaSettings.SortByAmBl, lastSortRank1, lastSortRank1Object, rankPreis, ae);
                        result.Add(sumLine);
                    }
                    lastSortRank1 = tmpSortRankString;
                    lastSortRank1Object = tmpSortRankObject;
                    rankPreis = new PreisClass();
                    currentSortRankCount = ((AvaEnumType)kmaSettings.SortRanks.First() == (AvaEnumType)KmSortRank.PosNumber ? 1 : 0);
                }
                // A row's value is price times quantity, with a null quantity counting as 1. It
                // goes into the group sum and the grand total even when OnlySums keeps the rows
                // out of the result.
                var multis = PreisClass.MultiplyPreis(item.Preis, item.Menge ?? 1, kmaSettings.NoRounding);
                rankPreis.AddPreis(multis, kmaSettings.NoRounding);
                result.TotalSum.AddPreis(multis, kmaSettings.NoRounding);
                if (!kmaSettings.OnlySums)
                {
                    // Only newly added rows raise the group count; with OnlySums set, only sum
                    // lines reach the result.
                    if (result.Contains(item.Index))
                    {
                        var ed = result[item.Index];
                        ed.Menge += item.Menge;
                    }
                    else
                    {
                        result.Add(item);
                        currentSortRankCount++;
                    }
                }
            }
            // Closes the last group. With no rows at all, OnlySums still adds one sum line keyed
            // "~" that carries an empty PreisClass.
            if (currentSortRankCount > 1 || kmaSettings.OnlySums)
            {
                var sumLine = InitSumLine(dc, kmaSettings.SortRanks, kmaSettings.SortByAmBl, lastSortRank1, lastSortRank1Object, rankPreis, ae);
                result.Add(sumLine);
            }
            return result;
        }

        /// <summary>
        /// Builds a sum line for one group: key from GetSumIndex, PosNumber "Summe", no Menge, and
        /// the group's accumulated price as its Preis. The group object goes into the field
        /// matching the first sort rank, and a cast that does not fit leaves that field null.
        /// </summary>
        private static KmData InitSumLine(DataControl dc, List<KmSortRank> sortOrder, bool sortByAmBl, string lastSortRank1String, object lastSortRank1Item, PreisClass currentSum, AvaError ae)
        {
            var kmd = new KmData
            {
                Index = KmData.GetSumIndex(lastSortRank1String),
                Stichwort = "Summe " + lastSortRank1Item,
                PosNumber = "Summe",
            };
            if (sortByAmBl)
            {
                kmd.AmBl = lastSortRank1Item as AbreAmBl;
                kmd.Az = kmd.AmBl?.Az;
            }
            else
            {
                if ((AvaEnumType)sortOrder.First() == (AvaEnumType)KmSortRank.Akz)
                {
                    kmd.Akz = lastSortRank1Item as AuswertungsKennZeichen;
                }
                if ((AvaEnumType)sortOrder.First() == (AvaEnumType)KmSortRank.Az)
                {
                    kmd.Az = lastSortRank1Item as AuswertungsZeitraum;
                }
                if ((AvaEnumType)sortOrder.First() == (AvaEnumType)KmSortRank.Lz)
                {
                    kmd.Lz = lastSortRank1Item as string;
                }
                if ((AvaEnumType)sortOrder.First() == (AvaEnumType)KmSortRank.PosNumber)
                {
                    // For position grouping the object is read as a PositionsIndexClass; when
                    // found among the settlement positions, the sum line takes that position's
                    // number and short text.
                    var index = lastSortRank1Item as PositionsIndexClass;
                    if (index != null && dc.AbreData.Positions.Contains(index.Index))
                    {
                        var position = dc.AbreData.Positions[index.Index];
                        kmd.PosRef = position;
                        kmd.Stichwort = "Summe " + LanbeVio.Logics.LogicItemLoad.GetKurztext(position, dc.Ptm.GetPositionstext(dc.AbreData, position, ae));
                        kmd.PosNumber = position.PrintPosNumber(false);
                    }
                }
            }
            // The Gesamtpreis of this price is what GetGesamtpreis adds up when TotalSum is null.
            kmd.Preis = new PositionPreis(currentSum, null);
            return kmd;
        }

        /// <summary>
        /// Collects the distinct positions referenced by the rows, in first-seen order; sum lines
        /// without a PosRef add nothing.
        /// </summary>
        public LanbeVio.DataTypes.Pos.PositionCollection GetPositions()
        {
            var result = new LanbeVio.DataTypes.Pos.PositionCollection();
            foreach (var item in this)
            {
                if (item.PosRef != null && !result.Contains(item.PosRef))
                {
                    result.Add(item.PosRef);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the total sum when it is known; otherwise sums only subtotal lines, so detail lines
        /// are not counted twice.
        /// </summary>
        public decimal GetGesamtpreis()
        {
            if (TotalSum != null)
            {
                return TotalSum.Gesamtpreis;
            }
            decimal result = 0;
            foreach (var item in this)
            {
                if (item.IsSumLine)
                {
                    result += item.Preis?.Gesamtpreis ?? 0;
                }
            }
            return result;
        }

        /// <summary>
        /// True as soon as one row's mark has a non-empty index.
        /// </summary>
        public bool AreAkzDefined()
        {
            foreach (var item in this)
            {
                if (item.Akz != null && !string.IsNullOrEmpty(item.Akz.Index))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists distinct mark indexes in first-seen order; unlike AreAkzDefined, null and empty
        /// indexes are listed too.
        /// </summary>
        public List<string> GetAkzList()
        {
            var result = new List<string>();
            foreach (var item in this)
            {
                if (item.Akz != null && !result.Contains(item.Akz.Index))
                {
                    result.Add(item.Akz.Index);
                }
            }
            return result;
        }
    }
}

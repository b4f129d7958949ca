/*
 * Models a Teilschlussrechnung defined by ranges of Akz, position and Lz indices held as from/to
 * pairs. InitValidLists expands these pairs against the project collections into cached lists,
 * which the other methods then read: ToRechnungRestriction turns them into a RechnungRestriction,
 * GetPositionsFromDefinitions and GetValidMenge filter positions and quantity entries, and
 * SetMblTsr stamps matching lines with TsrNumber. The caches are empty after every constructor and
 * Update, so the parameterless ToRechnungRestriction and GetValidMenge depend on an earlier call
 * that ran InitValidLists.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Project.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Abre
{
    public class Teilschlussrechnung : Abschlagsrechnung
    {
        public int TsrNumber;
        /// <summary>
        /// Caches filled by InitValidLists and reset to empty by each constructor and by Update.
        /// </summary>
        private AuswertungsKennZeichenCollection _validAkzList;
        private List<string> _validPosIndexList;
        private List<string> _validLzList;
        /// <summary>
        /// Each pair is an inclusive range of first and last index in collection order; an empty
        /// list means no restriction on that dimension.
        /// </summary>
        public List<Tuple<string, string>> AkzPairs;
        public List<Tuple<string, string>> PosIndexPairs;
        public List<Tuple<string, string>> LzPairs;
        /// <summary>
        /// Copies get a new dictionary but share the Rechnungsbetrag objects.
        /// </summary>
        public Dictionary<string, Rechnungsbetrag> ZugeordneteBetraege;
        /// <summary>
        /// True only for objects made by the constructor taking an Abschlagsrechnung; the copy
        /// constructor and Update leave it false or as it was.
        /// </summary>
        public bool Temporary;
        public bool AllesModus;
        public override ReType RechnungsTyp => ReType.Teilschlussrechnung;
        public override int RechnungsNumber => TsrNumber;

        /// <summary>
        /// A new TSR starts with empty ranges, no amounts, no previous Abschlagsrechnung and
        /// settings built from srs.Sr.
        /// </summary>
        public Teilschlussrechnung(int id, AuswertungsZeitraum az, SettingsRechnungStandard srs) : base(az, srs, null)
        {
            Id = id;
            Settings = new RechnungSettings(srs.Sr);
            AkzPairs = new List<Tuple<string, string>>();
            PosIndexPairs = new List<Tuple<string, string>>();
            LzPairs = new List<Tuple<string, string>>();
            ZugeordneteBetraege = new Dictionary<string, Rechnungsbetrag>();
            _validAkzList = new AuswertungsKennZeichenCollection();
            _validPosIndexList = new List<string>();
            _validLzList = new List<string>();
            Temporary = false;
            AllesModus = false;
        }

        /// <summary>
        /// Builds a temporary TSR for the Az of r with the settings of r and Id 0; the three pair
        /// lists are the same list objects as in tsr, while the amounts dictionary starts empty.
        /// </summary>
        public Teilschlussrechnung(Abschlagsrechnung r, Teilschlussrechnung tsr) : base(r.Parent, new SettingsRechnungStandard(), null)
        {
            Id = 0;
            Settings = new RechnungSettings(r.Settings);
            TsrNumber = tsr.TsrNumber;
            AkzPairs = tsr.AkzPairs;
            PosIndexPairs = tsr.PosIndexPairs;
            LzPairs = tsr.LzPairs;
            ZugeordneteBetraege = new Dictionary<string, Rechnungsbetrag>();
            _validAkzList = new AuswertungsKennZeichenCollection();
            _validPosIndexList = new List<string>();
            _validLzList = new List<string>();
            Temporary = true;
            AllesModus = tsr.AllesModus;
        }

        /// <summary>
        /// Copies each pair list into new lists and the amounts into a new dictionary; Temporary is
        /// not taken over.
        /// </summary>
        public Teilschlussrechnung(Teilschlussrechnung tsr) : base(tsr)
        {
            TsrNumber = tsr.TsrNumber;
            AllesModus = tsr.AllesModus;
            AkzPairs = new List<Tuple<string, string>>();
            foreach (var a in tsr.AkzPairs)
            {
                AkzPairs.Add(new Tuple<string, string>(a.Item1, a.Item2));
            }
            PosIndexPairs = new List<Tuple<string, string>>();
            foreach (var p in tsr.PosIndexPairs)
            {
                PosIndexPairs.Add(new Tuple<string, string>(p.Item1, p.Item2));
            }
            LzPairs = new List<Tuple<string, string>>();
            foreach (var l in tsr.LzPairs)
            {
                LzPairs.Add(new Tuple<string, string>(l.Item1, l.Item2));
            }
            ZugeordneteBetraege = tsr.ZugeordneteBetraege.ToDictionary(x => x.Key, y => y.Value);
            _validAkzList = new AuswertungsKennZeichenCollection();
            _validPosIndexList = new List<string>();
            _validLzList = new List<string>();
        }

        /// <summary>
        /// Acts only when r is a Teilschlussrechnung, copying as the copy constructor does,
        /// clearing the caches and then updating the base fields.
        /// </summary>
        public override void Update(Rechnung r)
        {
            if (r is Teilschlussrechnung rr)
            {

                TsrNumber = rr.TsrNumber;
                AllesModus = rr.AllesModus;
                AkzPairs = new List<Tuple<string, string>>();
                foreach (var a in rr.AkzPairs)
                {
                    AkzPairs.Add(new Tuple<string, string>(a.Item1, a.Item2));
                }
                PosIndexPairs = new List<Tuple<string, string>>();
                foreach (var p in rr.PosIndexPairs)
                {
                    PosIndexPairs.Add(new Tuple<string, string>(p.Item1, p.Item2));
                }
                LzPairs = new List<Tuple<string, string>>();
                foreach (var l in rr.LzPairs)
                {
                    LzPairs.Add(new Tuple<string, string>(l.Item1, l.Item2));
                }
                ZugeordneteBetraege = rr.ZugeordneteBetraege.ToDictionary(x => x.Key, y => y.Value);
                _validAkzList = new AuswertungsKennZeichenCollection();
                _validPosIndexList = new List<string>();
                _validLzList = new List<string>();
                base.Update(r);
            }
        }

        public RechnungRestriction ToRechnungRestriction(PositionCollection positions, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol)
        {
            InitValidLists(akzCol, positions, lzCol);
            return ToRechnungRestriction();
        }

        /// <summary>
        /// Builds a list only for dimensions that have pairs, Akz by their Index; the others stay
        /// null and so do not restrict. Auftraege stays null and CheckPositionen false.
        /// </summary>
        public RechnungRestriction ToRechnungRestriction()
        {
            return new RechnungRestriction
            {
                AllowedAkz =
                AkzPairs != null && AkzPairs.Count > 0 ? _validAkzList.Select(a => a.Index).ToList() : null,
                AllowedPositions =
                   PosIndexPairs != null && PosIndexPairs.Count > 0 ? _validPosIndexList.ToList() : null,
                AllowedLz =
                   LzPairs != null && LzPairs.Count > 0 ? _validLzList.ToList() : null
            };
        }

        /// <summary>
        /// Keeps AbrePositions whose PosIndex lies in the ranges, plus those without a set Einheit
        /// regardless. The result holds the same position objects, and their IstMenge is replaced
        /// in place by the filtered copy from GetValidMenge.
        /// </summary>
        public PositionCollection GetPositionsFromDefinitions(PositionCollection positions, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol)
        {
            InitValidLists(akzCol, positions, lzCol);
            var newPosCol = new PositionCollection();
            foreach (var p in positions)
            {
                if (p is not AbrePosition ap) continue;
                if (!_validPosIndexList.Contains(p.PosIndex) && EinheitClass.IsSet(p.Einheit)) continue;
                if (ap.IstMenge != null)
                {
                    ap.IstMenge = GetValidMenge(ap.IstMenge);
                }
                newPosCol.Add(p);
            }
            return newPosCol;
        }

        /// <summary>
        /// Walks every MblAbrePosition line, in AllesModus with azCol only those after the last
        /// earlier TSR. Lines owned by another TSR are left alone; a free or own line gets
        /// TsrNumber when Akz, Lz and position are all valid, and is set back to 0 otherwise.
        /// Returns the number of distinct printed position numbers marked.
        /// </summary>
        public int SetMblTsr(PositionCollection positions, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol, AbreAmBlCollection amBlCollection, AuswertungsZeitraumCollection azCol = null)
        {
            List<string> amIndexList = new List<string>();
            InitValidLists(akzCol, positions, lzCol);
            var relevantAmBl = AllesModus && azCol != null ? GetRelevantAmBlForAllesModus(amBlCollection, azCol) : amBlCollection;
            foreach (var am in relevantAmBl)
            {
                foreach (var line in am.AmBr)
                {
                    if (line is not MblAbrePosition amPosLine) continue;
                    if (!(amPosLine.GetTsrNumber(false) == 0 || amPosLine.GetTsrNumber(false) == TsrNumber)) continue;
                    var akz = amPosLine.GetAkz(false);
                    var lz = amPosLine.GetLz(false);
                    var pos = amPosLine.GetPosRef(false);
                    // An empty Akz is valid only when the valid list is as long as akzCol, as when
                    // no Akz pairs are set.
                    var currAkzIsValid = string.IsNullOrEmpty(akz) && _validAkzList.Count == akzCol.Count || _validAkzList.Contains(akz);
                    var currLzIsValid = _validLzList.Contains(lz);
                    var currPosIsValid = _validPosIndexList.Contains(pos?.PosIndex);
                    if (currAkzIsValid && currLzIsValid && currPosIsValid)
                    {
                        amPosLine.SetTsrNumber(TsrNumber);
                        var posNumber = amPosLine.GetPosRef(false).PrintPosNumber(false, "Z", false);
                        if (!amIndexList.Contains(posNumber))
                        {
                            amIndexList.Add(posNumber);
                        }
                    }
                    else if (amPosLine.GetTsrNumber(false) == TsrNumber)
                    {
                        amPosLine.SetTsrNumber(0);
                    }
                }
            }
            return amIndexList.Count;
        }

        /// <summary>
        /// Finds the last Az before Parent, in azCol order, that carries a Teilschlussrechnung, and
        /// keeps only AmBl whose Az has a larger Id; without one, all are kept. Example: Az ids 1
        /// to 4, Parent 4, a TSR in Az 2 leaves the AmBl of Az 3 and 4.
        /// </summary>
        private AbreAmBlCollection GetRelevantAmBlForAllesModus(AbreAmBlCollection amBlCollection, AuswertungsZeitraumCollection azCol)
        {
            AuswertungsZeitraum lastTsrAz = null;
            foreach (var az in azCol)
            {
                if (az == Parent) break;
                foreach (var ro in az.AdditionalRechnungen)
                {
                    if (ro is Teilschlussrechnung)
                        lastTsrAz = az;
                }
            }
            var newAmBlCol = new AbreAmBlCollection();
            var lastTsrId = lastTsrAz?.Id ?? -1;
            foreach (var am in amBlCollection)
            {
                if (lastTsrId == -1 || am.Az.Id > lastTsrId)
                    newAmBlCol.Add(am);
            }
            return newAmBlCol;
        }

        /// <summary>
        /// Frees every line owned by this TSR by setting its number back to 0.
        /// </summary>
        public void RemoveTsrFromMb(AbreAmBlCollection amBlCollection)
        {
            foreach (var am in amBlCollection)
            {
                foreach (var line in am.AmBr)
                    if (line is MblAbrePosition amPosLine && amPosLine.GetTsrNumber(false) == TsrNumber)
                        amPosLine.SetTsrNumber(0);
            }
        }

        /// <summary>
        /// Returns a copy of menge keeping only entries whose calc filter and price group indices
        /// are in the valid Akz and Lz lists; a dimension without pairs admits every entry, and a
        /// missing filter or group is tested as an empty string.
        /// </summary>
        public MengeClass GetValidMenge(MengeClass menge)
        {
            var nm = new MengeClass(menge);
            nm.Entries.Clear();
            foreach (var entry in menge.Entries)
            {
                if ((AkzPairs.Count != 0 && !_validAkzList.Contains(entry.CalcFilter?.GetIndex() ?? ""))
                          ||
                          (LzPairs.Count != 0 && !_validLzList.Contains(entry.PriceGroup?.GetIndex() ?? "")))
                {
                    continue;
                }
                nm.Entries.Add(new MengenEntry(entry));
            }
            return nm;
        }

        /// <summary>
        /// Each pair opens at the item whose index equals Item1 and closes after the item equal to
        /// Item2, walking in collection order, so both ends are included; an absent Item1 adds
        /// nothing, an absent Item2 runs to the end. Example: Akz A, B, C, D and pair (B, C) give
        /// B, C. Without pairs every item is valid, and for Akz the list is then akzCol itself.
        /// </summary>
        private void InitValidLists(AuswertungsKennZeichenCollection akzCol, PositionCollection positions, LeistungsZeitraumCollection lzCol)
        {
            _validAkzList = new AuswertungsKennZeichenCollection();
            if (AkzPairs.Count == 0)
                _validAkzList = akzCol;
            else
                foreach (var p in AkzPairs)
                {
                    var isValid = false;
                    foreach (var akz in akzCol)
                    {
                        if (akz.Index == p.Item1)
                            isValid = true;

                        if (isValid && !_validAkzList.Contains(akz))
                            _validAkzList.Add(akz);
                        if (akz.Index == p.Item2)
                            isValid = false;
                    }
                }
            _validPosIndexList = new List<string>();
            // Positions match ranges by PosIndexWithoutLb but are stored by PosIndex, and
            // overlapping ranges add an index again.
            if (PosIndexPairs.Count == 0)
                _validPosIndexList = positions.Select(x => x.PosIndex).ToList();
            else
                foreach (var p in PosIndexPairs)
                {
                    var isValid = false;
                    foreach (var pos in positions)
                    {
                        if (pos.PosIndexWithoutLb == p.Item1)
                            isValid = true;
                        if (isValid)
                            _validPosIndexList.Add(pos.PosIndex);
                        if (pos.PosIndexWithoutLb == p.Item2)
                            isValid = false;
                    }
                }

            _validLzList = new List<string>();
            // Without pairs Lz are listed by ToString, with pairs by GetIndex.
            if (LzPairs.Count == 0)
                _validLzList = lzCol.Select(x => x.ToString()).ToList();
            else
                foreach (var p in LzPairs)
                {
                    var isValid = false;
                    foreach (var lz in lzCol)
                    {
                        if (lz.GetIndex() == p.Item1)
                            isValid = true;
                        if (isValid && !_validLzList.Contains(lz.GetIndex()))
                        {
                            _validLzList.Add(lz.GetIndex());
                        }
                        if (lz.GetIndex() == p.Item2)
                            isValid = false;
                    }
                }
        }

        public override Rechnung Copy() { return new Teilschlussrechnung(this); }

        /// <summary>
        /// A number of 0 is shown as a new invoice.
        /// </summary>
        public override string Title => TsrNumber == 0 ? "Neue Teilschlussrechnung" : $"Teilschlussrechnung Nr.{TsrNumber}";
        public override string TitleShort => TsrNumber == 0 ? "Neue TSR" : $"TSR {TsrNumber}";

        /// <summary>
        /// Order-insensitive: both lists must have the same length and every pair of pair2 must
        /// appear in pair1, each pair compared as Item1 joined to Item2.
        /// </summary>
        public static bool IsEqual(List<Tuple<string, string>> pair1, List<Tuple<string, string>> pair2)
        {
            if (pair1.Count != pair2.Count) return false;
            var joinedPairs1 = pair1.Select(a => a.Item1 + a.Item2).ToList();
            foreach (var p in pair2)
            {
                if (!joinedPairs1.Contains(p.Item1 + p.Item2)) return false;
            }
            return true;
        }

        public override bool IsEqual(IAvaCollectionItem r)
        {
            if (!(r is Teilschlussrechnung re)) return false;
            // Equal when base fields, number, AllesModus and all three range lists match.
            return base.IsEqual(re) && TsrNumber == re.TsrNumber && AllesModus == re.AllesModus && IsEqual(AkzPairs, re.AkzPairs) && IsEqual(LzPairs, re.LzPairs) && IsEqual(PosIndexPairs, re.PosIndexPairs);
        }
    }
}

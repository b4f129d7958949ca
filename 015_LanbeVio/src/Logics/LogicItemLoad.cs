/*
 * Provides static helpers used while loading and repairing LV projects and Stammdaten.
 * Leistungsbücher are resolved by number, first from a project's local LBs and then from
 * Globals.LbDictionary, with placeholder LBs created for unknown numbers. Position structures are
 * repaired by inserting missing group headers and parent levels, keeping the project's
 * Zusatzpositionen in step with the Stamm texts. Position gaps (Lücken) are rebuilt from the
 * Langtext, and the global LB dictionary is checked for near-duplicates and given its "FF" entry.
 * Lg/Ulg group lists are assembled from the LB, the stash and the project, and index helpers
 * derive related prefixes and the A2063 Vorbemerkungskennzeichen indexes.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations;
using static LanbeVio.Logics.LogicPos;
using LanbeVio.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using AvaEnumType = LanbeVio.DataTypes.AvaEnumType;

namespace LanbeVio.Logics
{
    public static class LogicItemLoad
    {
        /// <summary>
        /// Builds a fresh Positionstext for a text index, marked as Projektzusatz, with a
        /// placeholder short text chosen by type. For example, an Ulg with Leistungsgruppe "03" and
        /// Unterleistungsgruppe "12" gets "{UlgShort} 03.12", an Lg gets "{LgShort} 03", a
        /// Grundposition gets an empty text and any other type gets "???".
        /// </summary>
        public static Positionstext InitializeDefaultPt(TextIndexClass textIndex)
        {
            Positionstext pt = new(textIndex)
            {
                Herkunft = PosHerkunft.Projektzusatz
            };

            if (pt.Typ == PosTyp.Lg)
                pt.SetKurztext(GetDefaultLgStichwort(pt.Leistungsgruppe));
            else if (pt.Typ == PosTyp.Ulg)
                pt.SetKurztext(GetDefaultUlgStichwort(pt.Leistungsgruppe, pt.Unterleistungsgruppe));
            else if (pt.Typ == PosTyp.Grundposition)
                pt.SetKurztext("");
            else
                pt.SetKurztext("???");

            // For a Position the unit is copied, and its Stichwort replaces the placeholder set
            // above for every type, Lg and Ulg included; an empty or null Stichwort leaves ""
            // rather than the generated label.
            if (textIndex is Position pos)
            {
                pt.SetEinheit(pos.Einheit);
                pt.SetKurztext(string.IsNullOrEmpty(pos.Stichwort) ? "" : pos.Stichwort);
            }

            return pt;
        }

        /// <summary>
        /// Example: lg "03", ulg "12" gives "{UlgShort} 03.12"; the Lg variant below gives
        /// "{LgShort} 03".
        /// </summary>
        public static string GetDefaultUlgStichwort(string lg, string ulg) => $"{VersionSpecific.UlgShort} {lg}.{ulg}";
        public static string GetDefaultLgStichwort(string lg) => VersionSpecific.LgShort + " " + lg;

        /// <summary>
        /// Diagnostic checkpoint for local LBs accessed via the global LB dictionary.
        /// Currently performs no check and never throws.
        /// </summary>
        private static void AssertNoLocalLbInGlobalMap(Leistungsbuch lb, string context)
        {
        }

        /// <summary>
        /// Adds an LB into the global LB dictionary, refusing to store local LBs.
        /// Returns the LB on success, null if the LB is null or local (in which case the caller
        /// should not use the returned reference).
        /// Use this in place of <c>Globals.LbDictionary.Add(lb)</c> whenever the source of <paramref name="lb"/>
        /// is uncertain. The check itself runs unconditionally (no compile-time branch),
        /// so the runtime behaviour is sound regardless of compile-time constants.
        /// </summary>
        private static Leistungsbuch AddToGlobalLbDictionaryChecked(Leistungsbuch lb)
        {
            // The diagnostic hook runs before the null check, so it also sees null input.
            AssertNoLocalLbInGlobalMap(lb, nameof(AddToGlobalLbDictionaryChecked));
            if (lb is null) return null;
            // Local LBs are kept out of the global map; GetLeistungsbuch stores them in the
            // project's LocalLBs list instead.
            if (lb.IsLocalLb())
            {
                return null;
            }
            Globals.LbDictionary.Add(lb);
            return lb;
        }

        /// <summary>
        /// Returns the leistungsbuecher in relation to the given project, i.e. all leistungsbuecher
        /// from the GlobalLbDict plus all local leistungsbuecher from the project.
        /// </summary>
        /// <param name="lvm">LvManagement des Projekts.</param>
        public static LeistungsbuchCollection GetCurrentLeistungsbuchCol(ILvManagement lvm = null, bool includeGlobal = true)
        {
            // The result is deduplicated by Nummer via knownLbNumbers. Because project-local LBs
            // are added first, a local LB hides a global one with the same number; for example, a
            // local "07" and a global "07" yield only the local one.
            LeistungsbuchCollection cLbCur = new();
            var knownLbNumbers = new HashSet<string>();

            if (lvm?.LocalLBs != null)
            {
                foreach (Leistungsbuch lb in lvm.LocalLBs)
                {
                    if (lb == null)
                        continue;

                    string numberKey = lb.Nummer;
                    // LBs without a number cannot be keyed, so they are left out of the result
                    // entirely.
                    if (string.IsNullOrEmpty(numberKey))
                        continue;

                    if (knownLbNumbers.Contains(numberKey))
                        continue;

                    cLbCur.Add(lb);
                    knownLbNumbers.Add(numberKey);
                }
            }

            // With includeGlobal false, the result holds only the project's local LBs, and is
            // empty when lvm or its LocalLBs is null.
            if (includeGlobal)
            {
                foreach (Leistungsbuch lb in Globals.LbDictionary)
                {
                    if (lb == null)
                        continue;

                    string numberKey = lb.Nummer;
                    if (string.IsNullOrEmpty(numberKey))
                        continue;

                    if (knownLbNumbers.Contains(numberKey))
                        continue;

                    cLbCur.Add(lb);
                    knownLbNumbers.Add(numberKey);
                }
            }

            return cLbCur;
        }

        /// <summary>
        ///  Gibt den Leistungsbuecher zur Nummer oder ein neues Leistungsbuch mit der entsprechenden Nummer zurück.
        ///  bool allowCreateNew: Only creates the needed LB if allowed otherwise returns a lb with not isExisting-Flag Hint: Only for FileHandler.LoadLvInfo at the moment
        /// </summary>
        public static Leistungsbuch GetLeistungsbuch(string lbNummer, ILvManagement lvm, bool allowCreateNew)
        {
            // An empty number yields null and no placeholder; every other number yields a non-null
            // LB.
            if (string.IsNullOrEmpty(lbNummer))
                return null;

            // Zuerst nach lokalem LB suchen. Das ist richtig, denn ein globaler LB kann auch
            // noch nicht-global-eingelesen sein, waehrend ein lokaler LB bereits vorab durch die
            // Projekt-Locallb-Liste verwaltet wird.
            if (lvm?.LocalLBs != null && lvm.LocalLBs.Contains(lbNummer))
                return lvm.LocalLBs[lbNummer];

            // The global map is consulted only when the project has no local LB under this number.
            LeistungsbuchCollection lbd = Globals.LbDictionary;
            if (lbd?.Contains(lbNummer) == true)
            {
                Leistungsbuch foundGlobal = lbd[lbNummer];
                AssertNoLocalLbInGlobalMap(foundGlobal, nameof(GetLeistungsbuch));
                return foundGlobal;
            }

            // An unknown number produces a placeholder flagged IsNotExisting and named with the
            // "not existing" resource text; it is returned whether or not it gets registered.
            Leistungsbuch lb = new(string.Empty)
            {
                Nummer = lbNummer,
                IsNotExisting = true,
                Kenndaten = { Bezeichnung = Resources.LogicItemLoad_NameLbNotExisitng }
            };

            // Only when allowed is the placeholder stored, local numbers in the project's LocalLBs
            // (nothing if lvm is null) and others in the global map, so later lookups return the
            // same instance. Without registration, each call creates a new placeholder.
            if (allowCreateNew)
            {
                if (lb.IsLocalLb())
                    lvm?.LocalLBs?.Add(lb);
                else
                    lbd?.Add(lb);
            }

            return lb;
        }

        /// <summary>
        /// Gibt den Kurztext zurück. Wenn keine Pt übergeben wird, ermittelt er den Gruppennamen.
        /// </summary>
        public static string GetKurztext(Position pos, Positionstext pt)
        {
            // we need to get the group name
            if (pt == null)
                return GetGruppenName(pos);

            // When pos is null the content id falls back to 0. When pos is given, the result is
            // the position's own Stichwort with gaps, and shortText is returned only for a null
            // pos.
            string shortText = pt.GetKurztext(pos?.ContentId ?? 0);
            return pos != null ? pos.GetStichwortWithLuecke() : shortText;
        }

        /// <summary>
        /// Gibt den Gruppennamen zurück und speichert ihn im Position-Stichwort.
        /// </summary>
        private static string GetGruppenName(Position pos)
        {
            // An Hg takes its name from its Hauptgruppe and every other type from its Obergruppe;
            // a missing group gives "???". The name is also written into pos.Stichwort.
            string gruppenBezeichnung = (pos.Typ == PosTyp.Hg)
                ? (pos.Hauptgruppe != null ? pos.Hauptgruppe.Bezeichnung : "???")
                : (pos.Obergruppe != null ? pos.Obergruppe.Bezeichnung : "???");
            pos.Stichwort = gruppenBezeichnung;
            return gruppenBezeichnung;
        }


        /// <summary>
        /// fixes position danglings --> Initial values have to be set in DC
        /// </summary>
        public static void RepairPositionStructureInStammdaten(DataControl dc, PositionstextCollection positions,
                                                               AvaError ae)
        {
            // Iterates over a snapshot because missing parents are appended to positions inside
            // the loop; the appended texts are not themselves revisited.
            foreach (Positionstext pt in positions.ToList())
            {
                // HandleLbPos returns bare key-only texts for missing parent levels; each is
                // resolved through Ptm.GetPositionstext to a full text before it is added.
                PositionstextCollection currentPts = HandleLbPos(pt, positions);
                foreach (Positionstext currentPt in currentPts)
                {
                    Positionstext textToAdd = dc.Ptm.GetPositionstext(null, currentPt, ae);
                    positions.Add(textToAdd);
                }
            }
        }

        public static void RepairPositionStructureInProject(DataControl dc, ILvManagement lvm, PositionCollection positions, AvaError ae)
            => RepairPositionStructureInProject(dc, lvm, positions, ae, false);

        public static void RepairPositionStructureInProject(DataControl dc, ILvManagement lvm,
                                                            PositionCollection positions, AvaError ae, bool silent)
        {
            // One inserter is shared by all positions of this repair pass.
            PosInserter posInserter = new(dc, lvm, ae);
            
            // A snapshot is needed because RepairLvGroupHeaders and HandleLbPos add positions to
            // this collection during the loop.
            foreach (Position pos in positions.ToList())
            {
                // Hg/Og header repair runs for every position, whatever the structure flags of its
                // LB.
                RepairLvGroupHeaders(lvm, pos, positions, ae, silent);

                // Only positions of an LB with a fixed structure are handled. Og and Lg pass
                // directly, while other types go through HandleLbPos, which inserts a missing
                // direct parent and returns true for Ulg down to Folgeposition and false for any
                // other type. Short-circuiting means HandleLbPos runs only when the LB check holds
                // and the type is neither Og nor Lg.
                if (pos.Leistungsbuch is { Structure.AllowFlexibleStructure: false }
                    && (pos.Typ == PosTyp.Og || pos.Typ == PosTyp.Lg || HandleLbPos(lvm, pos, positions, posInserter, ae, silent)))
                {
                    // Og itself is excluded here; text synchronisation applies only to types after
                    // Og in the PosTyp order.
                    if (pos.Typ > PosTyp.Og)
                    {
                        Positionstext pt = dc.Ptm.GetPositionstext(lvm, pos, ae);
                        Positionstext stammText = dc.Ptm.GetPositionstextStamm(pos, ae, false);

                        // The Stamm text is a Zusatzposition that the project does not yet carry,
                        // so a Projektzusatz copy is stored under its text index and the position
                        // is marked accordingly.
                        if (stammText is { IsZusatzposition: true } &&
                            !lvm.Zusatzpositionen.Contains(stammText))
                        {
                            pos.Herkunft = PosHerkunft.Projektzusatz;

                            // update zusatzpositionen
                            Positionstext newZusatzposText = new(stammText) {
                                Herkunft = PosHerkunft.Projektzusatz
                            };
                            lvm.Zusatzpositionen[stammText.TextIndex] = newZusatzposText;
                        }
                        else
                        {
                            // The project holds its own entry for this index although a Stamm text
                            // exists. That entry is dropped, and the position takes the Stamm
                            // Herkunft, when it is only a default placeholder, or when it matches
                            // the Stamm text (IsPositionstextEqual not -1) and the Stamm text is
                            // not a Zusatzposition.
                            if (stammText is not null && lvm.Zusatzpositionen.Contains(pos.TextIndex)
                                && (lvm.Zusatzpositionen[pos.TextIndex].IsDefaultPosition ||
                                    (lvm.Zusatzpositionen[pos.TextIndex].IsPositionstextEqual(stammText, false) != -1 && !stammText.IsZusatzposition)))
                            {
                                lvm.Zusatzpositionen.Remove(stammText.TextIndex);
                                pos.Herkunft = stammText.Herkunft;
                            }
                            else if (stammText is null && !lvm.Zusatzpositionen.Contains(pos.TextIndex))
                                lvm.Zusatzpositionen.Add(InitializeDefaultPt(pos));
                        }

                        // The Stichwort is refreshed from the resolved text for the position's own
                        // content id.
                        if (pt is not null)
                            pos.Stichwort = pt.GetKurztext(pos.ContentId);
                    }
                }
            }

            // The index is rebuilt once, after all insertions of the pass.
            positions.UpdateIndex();
        }


        /// <summary>
        /// Checks the base Hg and Og index strings of pos and inserts whichever header is missing,
        /// the Hg before the Og. The Og is created with its Hauptgruppe and the LB, and both get
        /// the group's Bezeichnung as Stichwort.
        /// </summary>
        private static void RepairLvGroupHeaders(ILvManagement lvm, Position pos, PositionCollection positions, AvaError ae, bool silent)
        {
            // 1) Fehlt die Hauptgruppe
            if (pos.Hauptgruppe is not null && !positions.Contains(pos.GetBasePositionPosIndexString(PosTyp.Hg)))
            {
                Position hg = lvm.CreatePosition(pos.Hauptgruppe, null, null);
                hg.Stichwort = pos.Hauptgruppe.Bezeichnung;
                positions.Add(hg);
                if (!silent)
                    ae.OnError(hg.PrintPrefix(), ErrorType.Information, Resources.LogicItemLoad_MissingPositionAdded);
            }

            // 2) Fehlt die Obergruppe
            if (pos.Obergruppe is not null && !positions.Contains(pos.GetBasePositionPosIndexString(PosTyp.Og)))
            {
                Position og = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                og.Stichwort = pos.Obergruppe.Bezeichnung;
                positions.Add(og);
                if (!silent)
                    ae.OnError(og.PrintPrefix(), ErrorType.Information, Resources.LogicItemLoad_MissingPositionAdded);
            }
        }

        /// <summary>
        /// Bildet die Listen und gibt die Postionstexte zurück, die von fehlenden Lg, Ulg oder UUulg betroffen sind.
        /// </summary>
        private static PositionstextCollection HandleLbPos(Positionstext pt, PositionstextCollection positions)
        {
            // ulg
            PositionstextCollection missingPts = new();
            // Relies on PosTyp ordering: each block builds the parent one level above its
            // threshold type. A type at or above Ulg needs its Lg (only Leistungsgruppe set), at
            // or above UUlg the Ulg-level text, and so on. A deep type therefore collects every
            // missing ancestor.
            if (pt.Typ >= PosTyp.Ulg)
            {
                Positionstext tmpPt = new() { Leistungsbuch = pt.Leistungsbuch, Leistungsgruppe = pt.Leistungsgruppe };
                if (!positions.Contains(tmpPt))
                    missingPts.Add(tmpPt);
            }

            if (pt.Typ >= PosTyp.UUlg)
            {
                Positionstext tmpPt = new()
                {
                    Leistungsbuch = pt.Leistungsbuch,
                    Leistungsgruppe = pt.Leistungsgruppe,
                    Unterleistungsgruppe = pt.Unterleistungsgruppe
                };
                // The missingPts check keeps skeletons that compare equal, such as ones with empty
                // sub-levels, from being listed twice.
                if (!positions.Contains(tmpPt) && !missingPts.Contains(tmpPt))
                    missingPts.Add(tmpPt);
            }

            // For types at or above UuUlg the UUlg-level parent is added, and for types at or
            // above UuuUlg the UuUlg-level parent is added as well.
            if (pt.Typ >= PosTyp.UuUlg)
            {
                Positionstext tmpPt = new()
                {
                    Leistungsbuch = pt.Leistungsbuch,
                    Leistungsgruppe = pt.Leistungsgruppe,
                    Unterleistungsgruppe = pt.Unterleistungsgruppe,
                    UUnterleistungsgruppe = pt.UUnterleistungsgruppe
                };
                if (!positions.Contains(tmpPt) && !missingPts.Contains(tmpPt))
                    missingPts.Add(tmpPt);
            }
            if (pt.Typ >= PosTyp.UuuUlg)
            {
                Positionstext tmpPt = new()
                {
                    Leistungsbuch = pt.Leistungsbuch,
                    Leistungsgruppe = pt.Leistungsgruppe,
                    Unterleistungsgruppe = pt.Unterleistungsgruppe,
                    UUnterleistungsgruppe = pt.UUnterleistungsgruppe,
                    UuUnterleistungsgruppe = pt.UuUnterleistungsgruppe
                };
                if (!positions.Contains(tmpPt) && !missingPts.Contains(tmpPt))
                    missingPts.Add(tmpPt);
            }

            if (pt.Typ >= PosTyp.Grundposition)
            {
                // Like the other entries, this one is built with the Leistungsbuch, so its
                // equality is checked with the LB.
                Positionstext tmpPt = new()
                {
                    Leistungsbuch = pt.Leistungsbuch,
                    Leistungsgruppe = pt.Leistungsgruppe,
                    Unterleistungsgruppe = pt.Unterleistungsgruppe,
                    UUnterleistungsgruppe = pt.UUnterleistungsgruppe,
                    UuUnterleistungsgruppe = pt.UuUnterleistungsgruppe,
                    UuuUnterleistungsgruppe = pt.UuuUnterleistungsgruppe
                };
                if (!positions.Contains(tmpPt) && !missingPts.Contains(tmpPt))
                    missingPts.Add(tmpPt);
            }

            // Only a Folgeposition needs the Grundposition level, identified additionally by its
            // Grundpositionsnummer.
            if (pt.Typ == PosTyp.Folgeposition)
            {
                Positionstext tmpPt = new() {
                    Leistungsbuch = pt.Leistungsbuch,
                    Leistungsgruppe = pt.Leistungsgruppe,
                    Unterleistungsgruppe = pt.Unterleistungsgruppe,
                    UUnterleistungsgruppe = pt.UUnterleistungsgruppe,
                    UuUnterleistungsgruppe = pt.UuUnterleistungsgruppe,
                    UuuUnterleistungsgruppe = pt.UuuUnterleistungsgruppe,
                    Grundpositionsnummer = pt.Grundpositionsnummer
                };
                if (!positions.Contains(tmpPt) && !missingPts.Contains(tmpPt))
                    missingPts.Add(tmpPt);
            }

            return missingPts;
        }

        /// <summary>
        /// Unlike the text variant, this checks only the direct parent one level up; the ancestors
        /// of that parent are not checked in this call. It returns true for every handled type,
        /// even when nothing was missing, and false for the rest. Grundposition and
        /// UngeteiltePosition share the same parent level.
        /// </summary>
        private static bool HandleLbPos(ILvManagement lvm, Position pos, PositionCollection positions, PosInserter posInserter, AvaError ae, bool silent)
        {
            Position missingPos = null;

            // ulg
            if (pos.Typ == PosTyp.Ulg)
            {
                // The temporary parent starts from the same Hg, Og and LB and copies only the
                // levels above pos. For example, an Ulg with Lg "03" and Ulg "12" probes for the
                // Lg "03" position.
                Position tmpPos = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                tmpPos.Leistungsgruppe = pos.Leistungsgruppe;
                if (!positions.Contains(tmpPos))
                    missingPos = tmpPos;
            }
            else if (pos.Typ == PosTyp.UUlg)
            {
                Position tmpPos = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                tmpPos.Leistungsgruppe = pos.Leistungsgruppe;
                tmpPos.Unterleistungsgruppe = pos.Unterleistungsgruppe;
                if (!positions.Contains(tmpPos))
                    missingPos = tmpPos;
            }
            else if (pos.Typ == PosTyp.UuUlg)
            {
                Position tmpPos = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                tmpPos.Leistungsgruppe = pos.Leistungsgruppe;
                tmpPos.Unterleistungsgruppe = pos.Unterleistungsgruppe;
                tmpPos.UUnterleistungsgruppe = pos.UUnterleistungsgruppe;
                if (!positions.Contains(tmpPos))
                    missingPos = tmpPos;
            }
            else if (pos.Typ == PosTyp.UuuUlg)
            {
                Position tmpPos = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                tmpPos.Leistungsgruppe = pos.Leistungsgruppe;
                tmpPos.Unterleistungsgruppe = pos.Unterleistungsgruppe;
                tmpPos.UUnterleistungsgruppe = pos.UUnterleistungsgruppe;
                tmpPos.UuUnterleistungsgruppe = pos.UuUnterleistungsgruppe;
                if (!positions.Contains(tmpPos))
                    missingPos = tmpPos;
            }
            else if (pos.Typ == PosTyp.Grundposition || pos.Typ == PosTyp.UngeteiltePosition)
            {
                Position tmpPos = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                tmpPos.Leistungsgruppe = pos.Leistungsgruppe;
                tmpPos.Unterleistungsgruppe = pos.Unterleistungsgruppe;
                tmpPos.UUnterleistungsgruppe = pos.UUnterleistungsgruppe;
                tmpPos.UuUnterleistungsgruppe = pos.UuUnterleistungsgruppe;
                tmpPos.UuuUnterleistungsgruppe = pos.UuuUnterleistungsgruppe;
                if (!positions.Contains(tmpPos))
                    missingPos = tmpPos;
            }
            else if (pos.Typ == PosTyp.Folgeposition)
            {
                Position tmpPos = lvm.CreatePosition(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch);
                tmpPos.Leistungsgruppe = pos.Leistungsgruppe;
                tmpPos.Unterleistungsgruppe = pos.Unterleistungsgruppe;
                tmpPos.UUnterleistungsgruppe = pos.UUnterleistungsgruppe;
                tmpPos.UuUnterleistungsgruppe = pos.UuUnterleistungsgruppe;
                tmpPos.UuuUnterleistungsgruppe = pos.UuuUnterleistungsgruppe;
                tmpPos.Grundpositionsnummer = pos.Grundpositionsnummer;
                if (!positions.Contains(tmpPos))
                    missingPos = tmpPos;
            }
            else
            {
                return false;
            }

            if (missingPos is null)
                return true;

            // The missing parent is inserted without content taken from an LP.
            InsertPos(lvm, missingPos, posInserter, false, ae, silent);
            return true;
        }


        private static void InsertPos(ILvManagement lvm, Position posToInsert, PosInserter posInserter, bool takeContentFromLp, AvaError ae, bool silent)
        {
            // Insertion goes through the shared PosInserter, and an Information entry is logged
            // unless silent.
            posInserter.InsertPositionByPosition(lvm, posToInsert, takeContentFromLp);
            if (!silent)
                ae.OnError(posToInsert.PrintPrefix(), ErrorType.Information, Resources.LogicItemLoad_MissingPositionAdded);
        }

        /// <summary>
        /// Rebuilds each LeistungsPosition's gap list from its Langtext while keeping the values
        /// already entered, matched by gap type.
        /// </summary>
        public static void RepairPositionsLuecken(DataControl dc, LvProjectData p, AvaError ae)
        {
            foreach (Position pos in p.Positions)
            {
                // Positions without a resolvable text, or that are not LeistungsPositions, keep
                // their gaps unchanged.
                Positionstext pt = dc.Ptm.GetPositionstext(p, pos, ae, false);
                if(pt is null) continue;
                if (pos is not LeistungsPosition lp) continue;
                PositionstextContent ptc = pt.GetContentObject(lp.ContentId);
                // The text side counts five kinds of gaps; their sum is compared with the number
                // of gaps the position holds.
                int effectiveLuecken = ptc.AusschreiberlueckenCount + ptc.BieterlueckenCount + ptc.AusschreiberBieterlueckenCount + 
                                                                                                    ptc.OptionalBieterlueckenCount + ptc.RechenwertCount;

                int numberOfLP = lp.Positionsluecken.Count;
                int numberOfPT = effectiveLuecken;

                // A positive difference means the position holds more gaps than the text, and Skip
                // drops that many leading gaps. For example, 5 against 3 skips the first 2. A zero
                // or negative difference skips nothing, since LINQ Skip treats counts of 0 or less
                // as 0.
                int difference = numberOfLP - numberOfPT;
                try {
                    PositionslueckenList ext_list = LogicPos.CreatePositionslueckenThroughLangtext((string)ptc.Langtext);

                    // Within each gap type, the i-th new gap takes Text, ParListe and ParKennung
                    // from the i-th remaining old gap of that type. New gaps without a counterpart
                    // keep what the Langtext parse gave them.
                    foreach (var lt in AvaEnumType.GetAllTypes(LueckenType.None))
                    {
                        List<Positionsluecke> pos_luecken =
                            ext_list.Where(tlr => tlr.Typ == lt)
                                .ToList();
                        List<Positionsluecke> pos_luecken_lp =
                            lp.Positionsluecken.Skip(difference).Where(
                                    tlr => tlr.Typ == lt)
                                .ToList();
                        for (int i = 0; i < pos_luecken.Count; i++)
                        {
                            if (pos_luecken_lp.Count > i)
                            {
                            pos_luecken[i].Text = pos_luecken_lp[i].Text;
                            pos_luecken[i].ParListe = pos_luecken_lp[i].ParListe;
                            pos_luecken[i].ParKennung = pos_luecken_lp[i].ParKennung;
                            }
                        }
                    }
                    // The old list is replaced only after all values were carried over; if the
                    // parse throws, the position keeps its old gaps.
                    lp.Positionsluecken = ext_list;

                    foreach (Positionsluecke luecke in lp.Positionsluecken)
                    {
                        // Bl gaps made only of dots, such as ".....", are cleared to "".
                        if (luecke.Typ != LueckenType.Bl) continue;
                        if (Regex.IsMatch((string)luecke.Text, @"^[.]+$"))
                            luecke.Text = "";
                    }
                }
                catch (Exception e) {
                    // A failure on one position is logged as an Error under its prefix, and the
                    // loop continues with the next position.
                    ae.OnError(pos.PrintPrefix(), ErrorType.Error, e.Message);
                }
            }
        }

        public static void RepairLbDictionary(DataControl dc, AvaError ae)
        {
            // Nothing is checked or created when the text folder is not writable.
            if (!FileHandler.TestFolderWriteAccess(dc.ConfigSys.PathTexts))
                return;

            List<Leistungsbuch> listToKeep = new();
            foreach (Leistungsbuch lb in Globals.LbDictionary)
            {
                // The free-form LB is not compared; it is re-initialised at the end.
                if (lb.IsFreiFormuliert()) continue;

                bool existsSimilar = false;
                foreach (Leistungsbuch lbToKeep in listToKeep)
                {
                    // Two LBs count as similar when both their Kenndaten and their
                    // KenndatenErgaenzungsLb compare equal. Entries found similar are only
                    // reported and stay in Globals.LbDictionary.
                    if (!lb.Kenndaten.CompareTo(lbToKeep.Kenndaten) ||
                        !lb.KenndatenErgaenzungsLb.CompareTo(lbToKeep.KenndatenErgaenzungsLb)) continue;

                    existsSimilar = true;
                    // The warning is suppressed by configuration, by an empty LbKennung, or by a
                    // version date whose six-character form is empty.
                    if (dc.ConfigPrg.HideSimilarLbWarning || string.IsNullOrEmpty(lb.Kenndaten.LbKennung)) break;

                    // local lbs are not interesting in this case because they got replaced in global lb dictionary
                    if (String.IsNullOrEmpty(lb.Kenndaten.VersionsDatum.ToDateString6())) break;

                    // At most one warning per LB, naming the first kept LB it resembles.
                    ae.OnError("LB-Definition", ErrorType.Warning, Resources.LogicItemLoad_WarningLbsEqual, lbToKeep.Nummer, lb.Nummer );
                    break;
                }

                if (!existsSimilar)
                    listToKeep.Add(lb);
            }

            // freiFormuliert init
            Leistungsbuch lbFF = new(dc.ConfigSys.GetCurrentUserPathProfile().PathTexts);
            lbFF.InitFreiFormuliert();
            lbFF.Nummer = "FF";


            // An existing "FF" entry is re-initialised in place, and the method returns before
            // saving, so lbFF is then discarded. Only a newly added "FF" is written through
            // FileHandler.
            if (Globals.LbDictionary.Contains("FF"))
            {
                Globals.LbDictionary["FF"].InitFreiFormuliert();
                return;
            }
            Globals.LbDictionary.Add(lbFF);
            FileHandler.SaveLeistungsbuchInfo(dc, lbFF, ae);
        }

        /// <summary>
        /// Copies each position's Herkunft from its resolved text; positions without a text keep
        /// their current value.
        /// </summary>
        public static void ReAnalyseHerkunft(DataControl dc, ILvManagement lvm, AvaError ae)
        {
            foreach (Position pos in lvm.Positions)
            {
                Positionstext pt = dc.Ptm.GetPositionstext(lvm, pos, ae, false);
                if (pt is null) continue;
                pos.Herkunft = pt.Herkunft;
            }
        }

        /// <summary>
        /// removes ausbauteile from zusatzpositionen
        /// </summary>
        public static void CleanZusatzpositionen(DataControl dc, LvProjectData p, AvaError ae)
        {
            // A Zusatzposition survives only if its TextIndex is among the used text content ids
            // and it really differs from the Stamm. That is the case when there is no Stamm text,
            // when its LB is local or free-form, when the texts are not equal, or when the Stamm
            // text is itself a Zusatzposition. All others are dropped when the list is replaced at
            // the end.
            PositionstextCollection zusatzposToKeep = new();
            var zp2UsedTextContentIds = PosTextManager.GetUsedTextContentIds(p);
            foreach (var zp in p.Zusatzpositionen)
            {
                Positionstext stammPt = dc.Ptm.GetPositionstextStamm(zp, ae, false);

                if (zp2UsedTextContentIds.TryGetValue(zp.TextIndex, out HashSet<int> zpContentIds))
                {
                    if (stammPt is null || stammPt.Leistungsbuch.IsLocalLb() || stammPt.Leistungsbuch.IsFreiFormuliert()
                        || !stammPt.IsEqual(zp) || stammPt.IsZusatzposition)
                    {
                        var alternatives = zp.GetContentAlternatives();
                        // The snapshot is needed because RemoveAlternativeText changes the
                        // alternatives being iterated. Alternatives whose id the project does not
                        // use are removed.
                        foreach (var alternative in alternatives.ToList())
                        {
                            if (!zpContentIds.Contains(alternative.Id))
                            {
                                zp.RemoveAlternativeText(alternative.Id, p);
                            }
                        }

                        zusatzposToKeep.Add(zp);
                    }
                }                             
            }
            p.Zusatzpositionen = zusatzposToKeep;
        }
        #region Index related stuff

        /// <summary>
        /// Recursively collects shorter prefixes of posIndex at structure boundaries. The offset
        /// starts at 2, plus 2 for a Hauptgruppe and 2 for an Og. For example, with structure
        /// [2,2], no groups and "01234567", the offset becomes 7, giving "0123456". Recursing on
        /// that gives "01234", and for length 5 the check 2 &gt;= 5 - 3 stops. The Contains check
        /// also ends recursion on a repeated prefix.
        /// </summary>
        public static void FindRelatedIndexes(string posIndex, Leistungsbuch lb, Hauptgruppe hauptgruppe, Obergruppe obergruppe, List<string> relatedIndexes)
        {
            int[] structure = lb.Structure.GetStructureArray();
            int structureStep = 2; // lg position
            if (hauptgruppe is not null)
                structureStep += 2;
            if (obergruppe is not null)
                structureStep += 2;

            string newPosIndex;
            if (structureStep >= posIndex.Length - (structure[0] + 1)) return;

            structureStep++;
            foreach (int value in structure)
            {
                if (structureStep >= posIndex.Length - value) break;
                structureStep += value;
            }

            newPosIndex = posIndex[0..structureStep];

            if (!relatedIndexes.Contains(newPosIndex))
            {
                relatedIndexes.Add(newPosIndex);
                FindRelatedIndexes(newPosIndex, lb, hauptgruppe, obergruppe, relatedIndexes);
            }
        }

        /// <summary>
        /// Builds the complete Lg/Ulg list of the given LB, including the texts from the stash
        /// and, if a project is given, the groups of the project.
        /// </summary>
        /// <param name="dc">DataControl.</param>
        /// <param name="lvm">Soll, obwohl LP, hier üblicherweise NULL sein!</param>
        /// <param name="lb">Zu initialisierendes Leistungsbuch.</param>
        /// <param name="includeRemoved">Leistungsgruppen, die noch im Papierkorb liegen, mit einschließen oder nicht.</param>
        /// <param name="avoidRedo">Neuaufbau vermeiden.</param>
        /// <returns>Die Gesamt-Lg-Liste.</returns>
        public static LgUlgGroupCollection InitializeGesamtLgDictionary(DataControl dc, ILvManagement lvm, Leistungsbuch lb, bool includeRemoved, bool avoidRedo)
        {
            // A local error collector, so problems while rebuilding are reported separately from
            // the caller's AvaError.
            AvaError ae = new AvaError(String.Format(Resources.LogicItemLoad_TitleInitializingLgUlgMap, VersionSpecific.LgPlural));

            // With avoidRedo, the LB's existing Lg/Ulg collection is used as is.
            if (!avoidRedo)
                dc.Ptm.RedoLgUlgCollection(lb, ae);

            // When the error report returns false, an empty collection is returned instead of
            // partial results.
            if (!ae.ShowReportWhenError(dc, String.Format(Resources.LogicItemLoad_ErrorInitializingLgUlgMap, VersionSpecific.LgPlural),
                true))
            {
                return new LgUlgGroupCollection();
            }

            // we have to add those lgs/ulgs that are reachable through positionstexts from the stash or stamm
            LgUlgGroupCollection lgGroups = (LgUlgGroupCollection)lb.MemberLgUlg.ItemCopy();

            // we really want to remove these here -> from the stash and stamm they are restored again in next step
            foreach (Positionstext pt in dc.Ptm.GetPosFromDelStash(lb))
            {
                // Only Lg and Ulg texts in the deletion stash matter; their groups are removed by
                // Lg+Ulg key before the stash and project can add them back.
                if (pt.Typ != PosTyp.Lg && pt.Typ != PosTyp.Ulg)
                    continue;

                var lgGroupToRemove = new LgUlgGroupData
                {
                    Leistungsgruppe = pt.Leistungsgruppe,
                    Unterleistungsgruppe = pt.Unterleistungsgruppe
                };
                lgGroups.Remove(lgGroupToRemove);
            }

            foreach (Positionstext pt in dc.Ptm.GetPosFromStash(lb))
            {
                // Content id 0 plus every alternative id each become a group entry; existing
                // entries are updated rather than duplicated.
                int[] alternativeIds = [0, .. pt.GetContentAlternatives().GetKeys()];
                foreach (int alternativeId in alternativeIds)
                {
                    LgUlgGroupData tmpLgGroup = new(pt, alternativeId);
                    if (!lgGroups.Contains(tmpLgGroup))
                    {
                        lgGroups.Add(tmpLgGroup);
                    }
                    else
                    {
                        lgGroups.UpdateInfo(tmpLgGroup);
                    }
                }
            }

            // Without a project, the list holds only the LB's own groups, adjusted by the stash.
            if (lvm is null)
                return lgGroups;

            // With includeRemoved, groups reached through the Zusatzpositionen trash bin are
            // included too.
            LgUlgGroupCollection lgGroupsForProject = lvm.Positions.GetLgUlgGroups(lb, includeRemoved ? lvm.ZusatzpositionenTrashBin : null);
            if (lvm is AbreProjectData)
            {
                // Those lgs/ulgs that come from the zusatzpos bin need to be added as well
                foreach (Positionstext zp in lvm.Zusatzpositionen.Where(pt => pt.Leistungsbuch == lb && !string.IsNullOrEmpty(pt.Leistungsgruppe)))
                {
                    // For each Zusatzposition, an entry with Unterleistungsgruppe and Stichwort
                    // cleared (the Lg level) is handled before the entry as is; both are added or
                    // updated.
                    LgUlgGroupData lgToAdd = new(zp, 0);
                    LgUlgGroupData ulgToAdd = new(lgToAdd) { Unterleistungsgruppe = "", Stichwort = "" };
                    LgUlgGroupData[] groupsToAdd = { ulgToAdd, lgToAdd };
                    foreach (LgUlgGroupData lgUlgToAdd in groupsToAdd)
                    {
                        if (lgGroupsForProject.Contains(lgUlgToAdd))
                        {
                            lgGroupsForProject.UpdateInfo(lgUlgToAdd);
                        }
                        else
                        {
                            lgGroupsForProject.Add(lgUlgToAdd);
                        }
                    }
                }

                // The index is rebuilt after the additions, before the groups are merged below.
                lgGroupsForProject.UpdateIndex();
            }

            foreach (LgUlgGroupData lgGroup in lgGroupsForProject)
            {
                TextIndexClass ti = new(lb, lgGroup.Leistungsgruppe, lgGroup.Unterleistungsgruppe, PosHerkunft.Standard);
                // In Abre projects, a Zusatzposition for the same Lg/Ulg index supplies the
                // Stichwort, using content 0.
                if (lvm is AbreProjectData && lvm.Zusatzpositionen.Contains(ti.TextIndex))
                {
                    lgGroup.Stichwort = lvm.Zusatzpositionen[ti.TextIndex].GetKurztext(0);
                }

                // Project groups are merged last, so UpdateInfo lets them override information
                // from the LB and the stash.
                if (!lgGroups.Contains(lgGroup))
                {
                    lgGroups.Add(lgGroup);
                }
                else
                {
                    lgGroups.UpdateInfo(lgGroup);
                }
            }

            return lgGroups;
        }

        /// <summary>
        /// Returns TextIndexClass and initializes the LBs if needed 
        /// (especially if the info is read from structs they can exist in projects and not be part of lbd);
        /// </summary>
        public static TextIndexClass GetTextIndexFromString(string textIndexString, ILvManagement lvm, AvaError ae, bool allowCreateNew = true)
        {
            TextIndexClass ti = new();
            // Strings of two characters or fewer return an empty index without any LB lookup.
            // Longer strings always yield a non-null LB from their first two characters.
            if (textIndexString.Length <= 2)
                return ti;
            Leistungsbuch lb = GetLeistungsbuch(textIndexString[..2], lvm, allowCreateNew);
            ti.SetTextIndexFromString(textIndexString, true, lb, ae);
            // Under B2063, Folgepositionsnummer "0" is turned into an UngeteiltePosition with an
            // empty Folgepositionsnummer.
            if (lb.BasedOnNorm == Norm.B2063 && ti.Folgepositionsnummer == "0")
            {
                ti.Folgepositionsnummer = "";
                ti.UngeteiltePosition = true;
            }
            return ti;
        }

        /// <summary>
        /// Passes a null project, so only global LBs are found or created.
        /// </summary>
        [Obsolete("Use GetTextIndexFromString(string textIndexString, ILvManagement lvm, AvaError ae, bool allowCreateNew = true)")]
        public static TextIndexClass GetTextIndexFromString(string textIndexString, AvaError ae, bool allowCreateNew = true) =>
        GetTextIndexFromString(textIndexString, null, ae, allowCreateNew);

        /// <summary>
        /// Walks the positions in order with a small state machine. isSkipPart is set by a
        /// Zusatzposition in Lg "00" and isLeerPart by one in Ulg "00". pos, ulg and gp hold the
        /// current Lg, Ulg and Grundposition, and all of this is reset at Og or any earlier type.
        /// </summary>
        public static List<string> GetA2063VorbemerkungskennzeichenIndexes(PositionCollection positions)
        {
            List<string> indexes = new();
            Position pos = null;
            Position ulg = null;
            Position gp = null;
            bool isSkipPart = false;
            bool isLeerPart = false;

            foreach (Position p in positions)
            {
                if (p.Typ <= PosTyp.Og)
                {
                    isSkipPart = false;
                    isLeerPart = false;
                    pos = null;
                    ulg = null;
                    gp = null;
                    continue;
                }

                if (p.Typ == PosTyp.Lg)
                {
                    isLeerPart = false;
                    pos = p;
                    ulg = null;
                    gp = null;
                    // A non-Zusatz Lg inside a skip part is listed. The test runs before this Lg
                    // can set the flag, and a "00" Zusatz Lg fails !IsZusatzposition anyway.
                    if (!p.IsZusatzposition & isSkipPart)
                        indexes.Add(p.PosIndex);

                    if (p.Leistungsgruppe == "00" && p.IsZusatzposition)
                        isSkipPart = true;

                    continue;
                }

                if (p.Typ == PosTyp.Ulg)
                {
                    ulg = p;
                    gp = null;
                    if (p.Leistungsgruppe == "00" && p.IsZusatzposition)
                        isSkipPart = true;

                    if (p.Unterleistungsgruppe == "00" && p.IsZusatzposition)
                        isLeerPart = true;

                    // Listed when it is a non-Zusatz Ulg in a skip part, or when its Lg is a
                    // Zusatzposition.
                    if (!p.IsZusatzposition & isSkipPart || (pos is not null && pos.IsZusatzposition))
                        indexes.Add(p.PosIndex);

                    continue;
                }

                if (p.Typ == PosTyp.Grundposition)
                {
                    gp = p;
                    if (p.Leistungsgruppe == "00" && p.IsZusatzposition)
                        isSkipPart = true;

                    if (p.Unterleistungsgruppe == "00" && p.IsZusatzposition)
                        isLeerPart = true;

                    // By C# precedence this reads ((!zus & skip) | leer) || parent checks. A leer
                    // part lists every Grundposition, and a Zusatz Lg or Ulg lists its children.
                    if (!p.IsZusatzposition & isSkipPart | isLeerPart || (pos is not null && pos.IsZusatzposition || (ulg is not null && ulg.IsZusatzposition)))
                        indexes.Add(p.PosIndex);

                    continue;
                }

                if (p.Typ == PosTyp.UngeteiltePosition || p.Typ == PosTyp.Folgeposition)
                {
                    if (p.Leistungsgruppe == "00" && p.IsZusatzposition)
                        isSkipPart = true;

                    if (p.Unterleistungsgruppe == "00" && p.IsZusatzposition)
                        isLeerPart = true;

                    // Same rule as for Grundpositionen, and a Folgeposition is also listed when
                    // its Grundposition is a Zusatzposition.
                    if (!p.IsZusatzposition & isSkipPart | isLeerPart || (pos is not null && pos.IsZusatzposition || (ulg is not null && ulg.IsZusatzposition) || p.Typ == PosTyp.Folgeposition && gp is not null && gp.IsZusatzposition))
                        indexes.Add(p.PosIndex);
                    
                }
            }
            
            return indexes;
        }
        #endregion

        #region Repairs

        public static void RepairLeistungsteile(LvProjectData project, AvaError ae)
        {
            // The first Leistungsteil's index is the default, or "01" when the project has none.
            string defaultLeistungsteilIndex = project.Leistungsteile.FirstOrDefault()?.Index ?? "01";
            foreach (Position pos in project.Positions)
            {
                // Only positions with a unit but no Leistungsteil are changed, each with its own
                // warning.
                if(EinheitClass.IsSet(pos.Einheit) && string.IsNullOrEmpty(pos.Leistungsteil) )
                {
                    pos.Leistungsteil = defaultLeistungsteilIndex;
                    ae.OnError(pos.PrintPrefix(), ErrorType.Warning, Resources.LogicItemLoad_LtSetToX, defaultLeistungsteilIndex);

                }
            }
        }

        #endregion
    }
}

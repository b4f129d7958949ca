/*
 * Supports unit-based filtering of groups for calculation, plus the bookkeeping after a project
 * changes. The filter methods list every group index per level and strike out each group that a
 * qualifying entry reaches. They then keep only entries whose ancestor groups all survived, so
 * groups without a position that has an Einheit (or, where allowed, Bieterlücken) vanish along
 * with their contents. The change methods renumber text entries, refresh positions from their
 * texts and switch the Leistungsbuch. Each ends in UpdateCollectionIndexesAfterPosChange, which
 * reindexes positions, bidder prices, discounts, estimate prices and the Spiegel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;

namespace LanbeVio.Logics
{
    public static partial class LogicProject
    {
        #region Kalkulation
        /// <summary>
        /// Collects, per group level, the distinct base indexes of all positions that have an
        /// Einheit set, in order of first occurrence; the four lists are created fresh, so on an
        /// empty collection they come back empty.
        /// </summary>
        public static void GetEinheitGroups(PositionCollection positions, out List<string> einheitHgs, out List<string> einheitOgs, out List<string> einheitLgs, out List<string> einheitULgs)
        {
            einheitHgs = [];
            einheitOgs = [];
            einheitLgs = [];
            einheitULgs = [];

            // Positions without an Einheit add nothing, so a group is listed only if at least one
            // position below it has a unit.
            foreach (Position? pos in positions.Where(pos => EinheitClass.IsSet(pos.Einheit)))
            {
                var hg = pos.GetBasePositionPosIndexString(PosTyp.Hg);
                var og = pos.GetBasePositionPosIndexString(PosTyp.Og);
                var lg = pos.GetBasePositionPosIndexString(PosTyp.Lg);
                var ulg = pos.GetBasePositionPosIndexString(PosTyp.Ulg);

                // Linear Contains keeps each index once; e.g. two positions under Hg "01" leave a
                // single "01" in einheitHgs.
                if (!einheitHgs.Contains(hg))
                {
                    einheitHgs.Add(hg);
                }

                if (!einheitOgs.Contains(og))
                {
                    einheitOgs.Add(og);
                }

                if (!einheitLgs.Contains(lg))
                {
                    einheitLgs.Add(lg);
                }

                if (!einheitULgs.Contains(ulg))
                {
                    einheitULgs.Add(ulg);
                }
            }
        }

        public static PositionCollection GetEinheitLpGroupPositions(PositionCollection positions) => GetEinheitGroupPositions(positions);

        /// <summary>
        /// Returns only the group entries left after the extension filter with default
        /// MengenSelectParams and the true flag, dropping every entry whose Typ sorts at or above
        /// PosTyp.Grundposition.
        /// </summary>
        public static PositionCollection GetEinheitGroupPositions(PositionCollection positions)
        {
            PositionCollection col = [];

            foreach (Position? pos in positions.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams(), true))
            {
                // Relies on the PosTyp ordering, where all group levels come before Grundposition.
                if (pos.Typ < PosTyp.Grundposition)
                {
                    col.Add(pos);
                }
            }

            return col;
        }

        /// <summary>
        /// Two passes: the first strikes every group reached by a qualifying entry out of per-level
        /// lists of all group indexes, and the second keeps entries none of whose ancestors remains
        /// in those lists.
        /// </summary>
        public static PositionCollection RemoveNoMengenOrBieterLueckenGroupsFromPosCollection(PositionCollection positions,
                                                                                             bool keepBieterluecken,
                                                                                             MengenSelectParams msp,
                                                                                             bool keepUnused)
        {
            // Start by assuming every group of every level is empty; the first loop removes the
            // ones that turn out to be used.
            var uuuUlgs = positions.Where(pos => pos.Typ == PosTyp.UuuUlg).Select(pos => pos.PosIndex).ToList();
            var uuUlgs = positions.Where(pos => pos.Typ == PosTyp.UuUlg).Select(pos => pos.PosIndex).ToList();
            var uUlgs = positions.Where(pos => pos.Typ == PosTyp.UUlg).Select(pos => pos.PosIndex).ToList();
            var ulgs = positions.Where(pos => pos.Typ == PosTyp.Ulg).Select(pos => pos.PosIndex).ToList();
            var lgs = positions.Where(pos => pos.Typ == PosTyp.Lg).Select(pos => pos.PosIndex).ToList();
            var ogs = positions.Where(pos => pos.Typ == PosTyp.Og).Select(pos => pos.PosIndex).ToList();
            var hgs = positions.Where(pos => pos.Typ == PosTyp.Hg).Select(pos => pos.PosIndex).ToList();

            foreach (var pos in positions)
            {
                // A LeistungsPosition without an Einheit keeps its groups alive only if
                // keepBieterluecken is set and it offers Bieterlücken; other entries without a
                // unit pass this check.
                if (!EinheitClass.IsSet(pos.Einheit))
                {
                    if (pos is LeistungsPosition lp && (!keepBieterluecken || !lp.ArePosLueckenAvailable(Positionsluecke.Access.Bieterluecken)))
                    {
                        continue;
                    }
                }

                // With keepUnused every entry that passed the check above counts, otherwise only
                // those inside the calculation group selected by msp.
                if (keepUnused || pos.IsPosInCalcGroup(msp))
                {
                    var hg = pos.GetBasePositionPosIndexString(PosTyp.Hg);
                    var og = pos.GetBasePositionPosIndexString(PosTyp.Og);
                    var lg = pos.GetBasePositionPosIndexString(PosTyp.Lg);
                    var ulg = pos.GetBasePositionPosIndexString(PosTyp.Ulg);
                    var uulg = pos.GetBasePositionPosIndexString(PosTyp.UUlg);
                    var uuulg = pos.GetBasePositionPosIndexString(PosTyp.UuUlg);
                    var uuuulg = pos.GetBasePositionPosIndexString(PosTyp.UuuUlg);

                    // List.Remove removes only the first matching index and ignores indexes that
                    // are not listed, so repeated hits on the same group are harmless.
                    hgs.Remove(hg);
                    ogs.Remove(og);
                    lgs.Remove(lg);
                    ulgs.Remove(ulg);
                    uUlgs.Remove(uulg);
                    uuUlgs.Remove(uuulg);
                    uuuUlgs.Remove(uuuulg);
                }
            }

            var posColToSolve = new PositionCollection();
            foreach (var pos in positions)
            {
                var hg = pos.GetBasePositionPosIndexString(PosTyp.Hg);
                var og = pos.GetBasePositionPosIndexString(PosTyp.Og);
                var lg = pos.GetBasePositionPosIndexString(PosTyp.Lg);
                var ulg = pos.GetBasePositionPosIndexString(PosTyp.Ulg);
                var uulg = pos.GetBasePositionPosIndexString(PosTyp.UUlg);
                var uuulg = pos.GetBasePositionPosIndexString(PosTyp.UuUlg);
                var uuuulg = pos.GetBasePositionPosIndexString(PosTyp.UuuUlg);

                // An entry survives only if none of its seven ancestor levels is still marked
                // empty; e.g. if "01.02" stayed in lgs, every entry whose Lg base is "01.02" is
                // dropped.
                if (!uuuUlgs.Contains(uuuulg) &&
                    !uuUlgs.Contains(uuulg) &&
                    !uUlgs.Contains(uulg) &&
                    !ulgs.Contains(ulg) &&
                    !lgs.Contains(lg) &&
                    !ogs.Contains(og) &&
                    !hgs.Contains(hg))
                {
                    // Within surviving groups, an entry at or above Grundposition without an
                    // Einheit is still dropped when it is a LeistungsPosition with no
                    // Bieterlücken; this check ignores keepBieterluecken.
                    if (pos.Typ >= PosTyp.Grundposition && !EinheitClass.IsSet(pos.Einheit))
                    {
                        if (pos is LeistungsPosition lp && !lp.ArePosLueckenAvailable(Positionsluecke.Access.Bieterluecken))
                        {
                            continue;
                        }
                    }

                    posColToSolve.Add(pos);
                }
            }

            return posColToSolve;
        }

        /// <summary>
        /// Same two-pass scheme for text entries, keyed by TextIndex, but it covers only the Lg
        /// level and below, and a text counts as used when GetEinheit(0, "") reports a unit set.
        /// </summary>
        public static PositionstextCollection RemoveNoMengenGroupsFromCollection(PositionstextCollection positions)
        {
            var uuuUlgs = positions.Where(pos => pos.Typ == PosTyp.UuuUlg).Select(pos => pos.TextIndex).ToList();
            var uuUlgs = positions.Where(pos => pos.Typ == PosTyp.UuUlg).Select(pos => pos.TextIndex).ToList();
            var uUlgs = positions.Where(pos => pos.Typ == PosTyp.UUlg).Select(pos => pos.TextIndex).ToList();
            var ulgs = positions.Where(pos => pos.Typ == PosTyp.Ulg).Select(pos => pos.TextIndex).ToList();
            var lgs = positions.Where(pos => pos.Typ == PosTyp.Lg).Select(pos => pos.TextIndex).ToList();

            // Every text with a unit marks its Lg through UuuUlg ancestors as used; there is no
            // keepUnused or Bieterlücken exception here.
            foreach (var pos in positions.Where(pos => EinheitClass.IsSet(pos.GetEinheit(0, ""))))
            {
                var lg = pos.GetBaseIndexString(PosTyp.Lg);
                var ulg = pos.GetBaseIndexString(PosTyp.Ulg);
                var uulg = pos.GetBaseIndexString(PosTyp.UUlg);
                var uuulg = pos.GetBaseIndexString(PosTyp.UuUlg);
                var uuuulg = pos.GetBaseIndexString(PosTyp.UuuUlg);

                lgs.Remove(lg);
                ulgs.Remove(ulg);
                uUlgs.Remove(uulg);
                uuUlgs.Remove(uuulg);
                uuuUlgs.Remove(uuuulg);
            }

            var posColToSolve = new PositionstextCollection();
            foreach (var pos in positions)
            {
                var lg = pos.GetBaseIndexString(PosTyp.Lg);
                var ulg = pos.GetBaseIndexString(PosTyp.Ulg);
                var uulg = pos.GetBaseIndexString(PosTyp.UUlg);
                var uuulg = pos.GetBaseIndexString(PosTyp.UuUlg);
                var uuuulg = pos.GetBaseIndexString(PosTyp.UuuUlg);

                // Texts whose ancestors all have at least one unit-bearing text are kept,
                // including the group texts themselves when their own indexes were struck.
                if (!uuuUlgs.Contains(uuuulg) && !uuUlgs.Contains(uuulg) && !uUlgs.Contains(uulg) && !ulgs.Contains(ulg) && !lgs.Contains(lg))
                {
                    posColToSolve.Add(pos);
                }
            }

            return posColToSolve;
        }
        #endregion

        #region Veraenderung des Projektes
        /// <summary>
        /// When the index did not change nothing is done. Otherwise element and Spiegel indexes are
        /// moved from old to new first, and then all collections are reindexed.
        /// </summary>
        public static void UpdateCollectionIndexesAfterPosChange(LvProjectData project, PositionsIndexClass oldPos, PositionsIndexClass newPos)
        {
            if (oldPos.PosIndex == newPos.PosIndex)
            {
                return;
            }
            ElementManager.UpdateElementIndex(project, oldPos, newPos);
            LogicSpiegel.UpdateSpiegelIndexPosition(project, oldPos, newPos);

            UpdateCollectionIndexesAfterPosChange(project);
        }

        public static void UpdatePositionstextInProject(DataControl dc, ILvManagement lvm, Positionstext pt, AvaError ae)
        {
            // Matching positions are copied into a new collection first, so the loop does not
            // enumerate lvm.Positions while positions are being updated.
            foreach (Position? pos in new PositionCollection(lvm.Positions.Where(dct => dct.TextIndex == pt.TextIndex).ToList()))
            {
                // Each position is refreshed from a text fetched anew through dc.Ptm rather than
                // from pt itself, and keeps its own ContentId.
                pos.UpdatePositionPerPositionstext(dc.Ptm.GetPositionstext(lvm, pos, ae, true), pos.ContentId);
            }
        }

        public static void UpdateCollectionIndexesAfterPosChange(LvProjectData project)
        {
            // Positions are reindexed before the dependent price, discount and Spiegel
            // collections.
            project.Positions.UpdateIndex();
            // Bidder prices and discounts exist only for a non-empty local bidder, so this whole
            // block is skipped otherwise.
            if (!project.LocalBieter.IsEmpty())
            {
                project.LocalBieter.ProjectPreise.UpdateIndex();

                // Alle Nachlässe ohne Bezug zusammenlegen
                var nachlassNone = project.LocalBieter.Discounts.Where(n => string.IsNullOrEmpty(n.Index)).ToList();
                // Merging happens only with two or more unreferenced discounts; e.g. three are
                // removed, folded into one new Nachlass and that one is appended, while a single
                // one is left untouched.
                if (nachlassNone.Count > 1)
                {
                    var mergedNachlass = new Nachlass(null, decimal.Zero);
                    // The discounts were copied to a list above, so removing them from Discounts
                    // inside this loop does not disturb the enumeration.
                    foreach (var nachlass in nachlassNone)
                    {
                        project.LocalBieter.Discounts.Remove(nachlass);
                        mergedNachlass.Merge(nachlass);
                    }

                    project.LocalBieter.Discounts.Add(mergedNachlass);
                }


                // Reindexing runs after the merge so the appended Nachlass is included.
                project.LocalBieter.Discounts.UpdateIndex();
            }

            project.ProjektSchaetzpreise.UpdateIndex();
            LogicSpiegel.UpdateSpiegelIndex(project);
        }

        /// <summary>
        /// Renumbers the text whose TextIndex equals oldPos and every text whose index contains it,
        /// and records each changed text as a remove/add pair so the caller can swap the entries.
        /// </summary>
        public static void ChangePositionTexts(PositionstextCollection posColToChange, Positionstext oldPos, Positionstext newPos,
            ref PositionstextCollection positionsToRemove, ref PositionstextCollection positionsToAdd)
        {
            if (oldPos.TextIndex == newPos.TextIndex)
            {
                return;
            }

            foreach (var positionstext in posColToChange)
            {
                // A copy is taken before any change, because after the update it is the only
                // record of the old index.
                var oldPosToAdd = new Positionstext(positionstext);
                if (positionstext.TextIndex.Contains(oldPos.TextIndex))
                {
                    // The exact match takes over all of newPos. Entries whose index merely
                    // contains the old one only get their number part changed.
                    if (positionstext.TextIndex == oldPos.TextIndex)
                    {
                        positionstext.UpdatePositionstextPerPositionstext(newPos);
                    }
                    else
                    {
                        positionstext.ChangeTextposNumber(oldPos, newPos);
                    }

                    // Only entries whose index actually changed are recorded. The indexer
                    // assignment overwrites an earlier entry with the same key, so each index
                    // appears once.
                    if (oldPosToAdd.TextIndex != positionstext.TextIndex)
                    {
                        positionsToRemove[oldPosToAdd.TextIndex] = oldPosToAdd;
                        positionsToAdd[positionstext.TextIndex] = positionstext;
                    }
                }
            }

            // All three collections are reindexed because their entries were keyed or renamed
            // above.
            positionsToRemove.UpdateIndex();
            positionsToAdd.UpdateIndex();
            posColToChange.UpdateIndex();
        }

        /// <summary>
        /// Public entry point without an original-text callback, so old texts are always looked up
        /// through dc.Ptm in the old Leistungsbuch.
        /// </summary>
        public static void ChangeLbInProjectAutoSolveConflicts(DataControl dc, LvProjectData project, Leistungsbuch oldLb,
            Leistungsbuch newLb, bool silentLbSwitch,
            AvaError ae)
        {
            ChangeLbAutoSolveConflicts(dc, project, oldLb, newLb, silentLbSwitch, ae, null);
        }

        /// <summary>
        /// Switches the Leistungsbuch via ChangeLbInProject and then resolves each reported
        /// conflict automatically. Warnings are emitted only when silentLbSwitch is false, and the
        /// project is reindexed once at the end.
        /// </summary>
        private static void ChangeLbAutoSolveConflicts(DataControl dc, LvProjectData project, Leistungsbuch oldLb, Leistungsbuch newLb,
            bool silentLbSwitch, AvaError ae, Func<Position, Positionstext>? getOriginalText)
        {
            LbChangeConflictCollection conflicts = ChangeLbInProject(dc, project, oldLb, newLb, ae, getOriginalText);

            foreach (LbChangeConflict conflict in conflicts)
            {
                bool hasZusatzpos = false, hasStandardpos = false;

                // The printed index with the "Z" prefix argument serves as both the error key and
                // the message argument for all reports on this conflict.
                string posIndex = conflict.ConflictingPos.PrintPrefix(false, "Z");
                foreach (LbChangeConflict.ConflictType type in conflict.Types)
                {
                    // These flags are declared per conflict type, so a text comparison is reported
                    // once for each text-related type; Kurztext and Einheit both differing yields
                    // two comparisons.
                    bool hasDifferentText = false, hasDifferentLongText = false;
                    switch (type)
                    {
                        // All types except LangtextDifferent set hasStandardpos; only
                        // LangtextDifferent sets hasZusatzpos and requests the long-text
                        // comparison.
                        case LbChangeConflict.ConflictType.ZusatzPosAlreadyExisting:
                            hasStandardpos = true;
                            if (!silentLbSwitch)
                            {
                                ae.OnError(posIndex, ErrorType.Warning, Resources.LogicProject_ChangeLbZPosAlreadyExisting, posIndex);
                            }

                            break;
                        case LbChangeConflict.ConflictType.StandardPosNotExisting:
                            hasStandardpos = true;
                            if (!silentLbSwitch)
                            {
                                ae.OnError(posIndex, ErrorType.Warning, Resources.LogicProject_ChangeLbStandardPosNotExisting);
                            }

                            break;
                        case LbChangeConflict.ConflictType.KurztextDifferent:
                            hasStandardpos = true;
                            hasDifferentText = true;
                            if (!silentLbSwitch)
                            {
                                ae.OnError(posIndex, ErrorType.Warning, Resources.LogicProject_ChangeLbKurztextDifferent);
                            }

                            break;
                        case LbChangeConflict.ConflictType.EinheitDifferent:
                            hasStandardpos = true;
                            hasDifferentText = true;
                            if (!silentLbSwitch)
                            {
                                ae.OnError(posIndex, ErrorType.Warning, Resources.LogicProject_ChangeLbEinheitDifferent);
                            }

                            break;
                        case LbChangeConflict.ConflictType.LangtextDifferent:
                            hasZusatzpos = true;
                            hasDifferentText = true;
                            hasDifferentLongText = true;
                            if (!silentLbSwitch)
                            {
                                ae.OnError(posIndex, ErrorType.Warning, Resources.LogicProject_ChangeLbLangtextDifferent);
                            }

                            break;
                    }
                    if (hasDifferentText && !silentLbSwitch)
                    {
                        // The callback's original text is preferred. Without one, the text is
                        // fetched for a copy of the position's text index pointing at oldLb, while
                        // the new text is fetched for the position as it is now.
                        Positionstext? oldText = getOriginalText?.Invoke(conflict.ConflictingPos);
                        oldText ??= dc.Ptm.GetPositionstext(project,
                            new TextIndexClass((TextIndexClass)conflict.ConflictingPos)
                            {
                                Leistungsbuch = oldLb
                            },
                            ae, false);
                        ae.OnErrorXml(posIndex, ErrorType.Warning,
                            LogicPos.PosTextEqualError(
                                oldText,
                                dc.Ptm.GetPositionstext(project, conflict.ConflictingPos, ae, false),
                                ae,
                                hasDifferentLongText),
                            Array.Empty<object>());
                    }
                }

                // hasStandardpos takes precedence: any standard-type conflict keeps the old
                // Leistungsbuch entry via ConflictAddPldPosToZusatz, even if a Langtext difference
                // was also reported.
                if (hasStandardpos)
                {
                    // The callback is invoked again here, separately from any call made for the
                    // text comparison.
                    ConflictAddPldPosToZusatz(dc, project, conflict.ConflictingPos, oldLb, silentLbSwitch, ae, getOriginalText?.Invoke(conflict.ConflictingPos));
                }
                else if (hasZusatzpos)
                {
                    // Only a pure Langtext conflict takes the position from the new Leistungsbuch.
                    ConflictTakePosFromNewLb(dc, conflict.ConflictingPos, silentLbSwitch, ae);
                }
                else
                {
                    // A conflict with no recognised type deletes the position, and the information
                    // message is emitted even when silentLbSwitch is set.
                    LogicItemDelete.DeletePositionen([conflict.ConflictingPos], project, ae);
                    ae.OnError(conflict.ConflictingPos.PrintPrefix(false, "Z"), ErrorType.Information, Resources.LogicProject_RemovedConfictingPos);
                }
            }
            // Reindexing runs once after all conflicts, since the resolutions above may add,
            // change or delete positions.
            UpdateCollectionIndexesAfterPosChange(project);
        }

        /// <summary>
        /// Convenience overload that passes no original-text callback.
        /// </summary>
        public static LbChangeConflictCollection
            ChangeLbInProject(DataControl dc, ILvManagement lvm, Leistungsbuch oldLb, Leistungsbuch newLb, AvaError ae) => ChangeLbInProject(dc, lvm, oldLb, newLb, ae, null);
        #endregion
    }
}

/*
 * Works out which positions or position texts a delete affects, asks the user to confirm, then
 * carries out the deletion and its follow-up updates. GetPositionDeletionListMulti expands each
 * selected position through GetPositionDeletionListSilent and merges the results without
 * duplicates. It then checks quantity-calculation variable references with ValidateMbRefDeletion
 * and lets AskUsersConfirmation pick the final list; null anywhere in this chain means the delete
 * is abandoned. DeletePositionen takes the confirmed list. It removes the positions, moves their
 * Zusatz texts to the trash bin, prunes texts and content alternatives no longer used, updates
 * calculations, bidders and Spiegel for project data, and updates local Lb member lists.
 * Leistungsbuch deletion and Ergaenzung removal report failures through the AvaError argument
 * instead of throwing.
 */
#region Using Directives

using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Backup;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Forms;
using LanbeVio.Properties;
using LanbeVio.UiControls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace LanbeVio.Logics
{
    public static class LogicItemDelete
    {
        #region Content Methods

        #region Position

        #region Internal Methods

        /// <summary>
        /// Expands every selected position, skipping entries already collected, so overlapping
        /// selections yield each position once. For example, selecting an Lg and one of its own Ulg
        /// adds the Ulg only once. Returns null when the user rejects the variable warning or
        /// cancels.
        /// </summary>
        public static List<Position> GetPositionDeletionListMulti(ILvManagement lvm, PositionCollection selectedPositions)
        {
            List<Position> positionDeleteControlComplete = new List<Position>();

            foreach (Position lp in selectedPositions)
            {
                List<Position> lpSingle = GetPositionDeletionListSilent(lvm, lp, lvm.Positions);
                if (lpSingle != null)
                {
                    foreach (Position lpSingleToAdd in lpSingle)
                    {
                        if (!positionDeleteControlComplete.Contains(lpSingleToAdd))
                        {
                            positionDeleteControlComplete.Add(lpSingleToAdd);
                        }
                    }
                }
            }
            // A false result (user answered No to the variable warning) turns the list into null,
            // which AskUsersConfirmation passes straight back.
            positionDeleteControlComplete = ValidateMbRefDeletion(lvm.GetAllMb(), positionDeleteControlComplete, lvm.Positions) ? positionDeleteControlComplete : null;
            return AskUsersConfirmation(lvm, positionDeleteControlComplete, selectedPositions);
        }

        /// <summary>
        /// Chooses the prompt by comparing sizes. If expansion added positions (for example, 2
        /// selected became 5), a dialog offers Yes for all 5, No for just the 2 selected, or Cancel
        /// for null. Otherwise a yes/no box asks about the single position or the count. An empty
        /// list returns without any prompt.
        /// </summary>
        private static List<Position> AskUsersConfirmation(ILvManagement igm, List<Position> completeDeletionList, PositionCollection selectedPs)
        {
            if (completeDeletionList == null)
            {
                return null;
            }
            if (completeDeletionList.Count - selectedPs.Count > 0)
            {
                // The first and last entries are shown as a range in the order the expansion
                // produced them; the list is not sorted here.
                FormAffectSubPosition question = new FormAffectSubPosition(completeDeletionList.Count, completeDeletionList.First().PrintPosNumber(igm.GetUnitedOg(completeDeletionList.First().Hauptgruppe), "Z", false), FormAffectSubPosition.Mode.Delete, selectedPs.Count, completeDeletionList.Last().PrintPosNumber(igm.GetUnitedOg(completeDeletionList.Last().Hauptgruppe), "Z", false));
                question.ShowDialog();
                if (question.DialogResult == DialogResult.No)
                {
                    // Drops the dependent positions and keeps only what the user picked.
                    return selectedPs.ToList();
                }
                else if (question.DialogResult == DialogResult.Cancel)
                {
                    return null;
                }
            }
            else if (completeDeletionList.Count == 1)
            {
                if (AvaMessageBox.Show(string.Format(Resources.QConfirmDeletePositionX, completeDeletionList.First().PrintPosNumber(igm.GetUnitedOg(completeDeletionList.First().Hauptgruppe), "Z", false)), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return null;
                }
            }
            else if (completeDeletionList.Count > 1)
            {
                if (AvaMessageBox.Show(string.Format(Resources.QConfirmDeleteXPositions, completeDeletionList.Count), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return null;
                }
            }
            return completeDeletionList;
        }

        /// <summary>
        /// Shows no dialogs. An Hg position takes everything in its Hauptgruppe, and an Og takes
        /// everything in its Obergruppe. Any other type takes the position itself plus every
        /// position of greater Typ whose base position at this level matches it. Matching compares
        /// UnitedPosIndex when the Hauptgruppe has united Obergruppen and PosIndex otherwise.
        /// </summary>
        public static List<Position> GetPositionDeletionListSilent(ILvManagement project, Position lp, PositionCollection posCol)
        {
            List<Position> completeDeletionList;
            if (lp.Typ == PosTyp.Hg)
            {
                completeDeletionList = posCol.Where(p => lp.Hauptgruppe == p.Hauptgruppe).ToList();
            }
            else if (lp.Typ == PosTyp.Og)
            {
                completeDeletionList = posCol.Where(p => p.Obergruppe == lp.Obergruppe).ToList();
            }
            else
            {
                if (project.GetUnitedOg(lp.Hauptgruppe))
                {
                    completeDeletionList = posCol.Where(p => p.UnitedPosIndex == lp.UnitedPosIndex || (p.Typ > lp.Typ && p.GetBasePosition(lp.Typ)?.UnitedPosIndex == lp.UnitedPosIndex)).ToList();
                }
                else
                {
                    completeDeletionList = posCol.Where(p => p.PosIndex == lp.PosIndex || (p.Typ > lp.Typ && p.GetBasePositionPosIndexString(lp.Typ) == lp.PosIndex)).ToList();
                }
                // With united Obergruppen, the same positions in the sibling Obergruppen of the
                // Hauptgruppe are deleted too.
                if (completeDeletionList.Count > 0 && project.GetUnitedOg(lp.Hauptgruppe))
                {
                    completeDeletionList = ComplementMultiOgNormalDeletion(completeDeletionList, project, posCol);
                }
            }
            return completeDeletionList;
        }

        /// <summary>
        /// For each quantity calculation, collects the variables defined by positions being deleted
        /// and the variables used by positions that stay. Any overlap triggers a warning. For
        /// example, if deleting a position removes the definition of variable a while a kept
        /// position uses a, the single-variable message names a. Returns true when nothing overlaps
        /// or the user answers Yes.
        /// </summary>
        private static bool ValidateMbRefDeletion(List<Mengenberechnung> mbs, List<Position> deletionList, PositionCollection positions)
        {
            if (deletionList == null)
            {
                return false;
            }
            // Plain lists act as sets through Contains checks, which keeps first-seen order for
            // the joined message text.
            List<string> vKeysDeletionList = [];
            List<string> vKeysRef = [];
            SortedDictionary<string, BerechneteMengeCollection> dict = null;

            foreach (Mengenberechnung currMb in mbs)
            {
                if (currMb != null)
                {
                    dict = currMb.MbToPosList(false, null, false);
                }

                foreach (Position lp in deletionList)
                {
                    if (lp.Menge != null && dict != null && dict.TryGetValue(lp.PosIndex, out var value))
                    {
                        foreach (KeyValuePair<string, decimal> pair in value.GetVariablesDefined())
                        {
                            if (!vKeysDeletionList.Contains(pair.Key))
                            {
                                vKeysDeletionList.Add(pair.Key);
                            }
                        }
                    }
                }
                foreach (Position lp in positions)
                {
                    if (!deletionList.Contains(lp) && lp.Menge != null && dict != null && dict.TryGetValue(lp.PosIndex, out var value))
                    {
                        foreach (string key in value.GetVariablesUsed())
                        {
                            if (vKeysDeletionList.Contains(key) && !vKeysRef.Contains(key))
                            {
                                vKeysRef.Add(key);
                            }
                        }
                    }
                }
            }

            if (vKeysRef.Count == 0)
            {
                return true;
            }
            else if (AvaMessageBox.Show(vKeysRef.Count == 1 ? string.Format(Resources.LogicItemDelete_QMbDeletionVariableReferencedContinue, vKeysRef[0]) : string.Format(Resources.LogicItemDelete_QMbDeletionVariablesReferencedContinue, string.Join(", ", vKeysRef)), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }
        #endregion Internal Methods

        #endregion Position

        #region Positionstext

        #region Internal Methods

        /// <summary>
        /// Collects every text whose TextIndex contains the selected index as a substring, which
        /// includes the selected text itself when present. In Delete mode the user confirms first,
        /// and No returns null. When more than one text matched, the dialog's Yes returns them all
        /// and Cancel returns null. Any other outcome returns only the selected text.
        /// </summary>
        public static PositionstextCollection GetPositionstextSubPositionList(Positionstext ptSelected, PositionstextCollection lbTextCol, FormAffectSubPosition.Mode mode)
        {
            List<Positionstext> deletionList = lbTextCol.Where(pt => pt.TextIndex.Contains(ptSelected.TextIndex)).ToList();
            PositionstextCollection completeDeletionList = [];
            foreach (Positionstext pt in deletionList)
            {
                completeDeletionList.Add(pt);
            }

            // The form is created up front but shown only when more than one text matched.
            FormAffectSubPosition question = new FormAffectSubPosition(completeDeletionList.Count, ptSelected.PrintPosNumber(false, "Z", false), mode);

            if (completeDeletionList.Count > 0 && mode == FormAffectSubPosition.Mode.Delete)
            {
                if (AvaMessageBox.Show(string.Format(Resources.LogicItemDelete_QConfirmDeletionPositionstext, ptSelected.PrintPosNumber(false, "Z", false)), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return null;
                }
            }

            if (completeDeletionList.Count > 1)
            {
                question.ShowDialog();
                if (question.DialogResult == DialogResult.Yes)
                {
                    return completeDeletionList;
                }
                else if (question.DialogResult == DialogResult.Cancel)
                {
                    return null;
                }
            }
            // Reached for zero or one match, or when the dialog was answered No; the result
            // becomes just the selected text.
            completeDeletionList.Clear();
            completeDeletionList.Add(ptSelected);
            return completeDeletionList;
        }

        /// <summary>
        /// For each position in a united Hauptgruppe, copies its index, swaps in each Obergruppe of
        /// that Hauptgruppe, and adds the position found at that index. A position's own Obergruppe
        /// finds the position again, so the result can hold repeats; GetPositionDeletionListMulti
        /// discards these when merging.
        /// </summary>
        private static List<Position> ComplementMultiOgNormalDeletion(List<Position> deletionList, ILvManagement lvm, PositionCollection posCol)
        {
            List<Position> toAdd = [];
            foreach (Position p in deletionList)
            {
                Hauptgruppe currentHg = p.Hauptgruppe;
                if (lvm.GetUnitedOg(currentHg))
                {
                    foreach (Obergruppe currentOg in lvm.Obergruppen.Where(og => currentHg == og.HauptgruppeParent))
                    {
                        PositionsIndexClass posIndexOgZ = new PositionsIndexClass(p)
                        {
                            Obergruppe = currentOg
                        };
                        if (posCol.Contains(posIndexOgZ.PosIndex))
                        {
                            toAdd.Add(posCol[posIndexOgZ.PosIndex]);
                        }
                    }
                }
            }
            // Additions are collected separately and appended after the loop, because deletionList
            // is being enumerated during it.
            deletionList.AddRange(toAdd);
            return deletionList;
        }
        #endregion Internal Methods

        #endregion Positionstext

        #region performDeletion

        /// <summary>
        /// Removes each position and, for project data, its estimated price. Zusatz texts are then
        /// handled per TextIndex: each deleted variant goes to the trash bin. If the map built
        /// after removal no longer lists the index, the whole Zusatz text is removed; otherwise
        /// only content alternatives whose ids are absent from the map are removed. Calculation,
        /// bidder and Spiegel updates run only for LvProjectData.
        /// </summary>
        public static void DeletePositionen(List<Position> positionsToDelete, ILvManagement lvm, AvaError ae)
        {
            // Only positions whose text belongs to the project need trash-bin and Zusatz cleanup:
            // Projektzusatz, Zusatz, or text from a local Lb.
            List<Position> lpRef = [.. positionsToDelete.Where(p => p.Herkunft == PosHerkunft.Projektzusatz || p.Herkunft == PosHerkunft.Zusatz || (p.Leistungsbuch != null && p.Leistungsbuch.IsLocalLb()))];


            // Remove positions from the project
            foreach (var lp in positionsToDelete)
            {
                // Removes position from Project.Positions (PositionsCollection)
                lvm.RemovePosition(lp.PosIndex);
                if (lvm is LvProjectData lvd && lvd.ProjektSchaetzpreise.Contains(lp.PosIndex)) 
                {
                    lvd.ProjektSchaetzpreise.Remove(lp.PosIndex);
                }


            }

            // Handling original Zusatzpositionen
            if (lpRef.Count > 0)
            {
                // Built after the removal loop, and keyed by text index with the content ids still
                // listed for it.
                Dictionary<string, HashSet<int>> rcTextContentIdMap = PosTextManager.GetUsedTextContentIds(lvm);

                var textIndexGroups = lpRef.GroupBy(p => p.TextIndex);

                foreach (var textIndexGroup in textIndexGroups)
                {
                    string reference = textIndexGroup.Key;
                    var positionsWithSameTextIndex = textIndexGroup;


                    foreach (var lp in positionsWithSameTextIndex)
                    {
                        // Runs before the Zusatz entry is removed below, because PutPosInTrashBin
                        // does nothing once the text index is gone from Zusatzpositionen.
                        PutPosInTrashBin(lvm, lp.TextIndex, lp.ContentId);
                    }

                    if (!rcTextContentIdMap.TryGetValue(reference, out var value))
                    {
                        lvm.Zusatzpositionen.Remove(reference);
                    }
                    else
                    {
                        List<int> textKeysToBeRemoved;

                        // The keys are materialized with ToList before RemoveAlternativeText
                        // changes the alternatives being read.
                        textKeysToBeRemoved = lvm.Zusatzpositionen[reference].GetContentAlternatives().GetKeys().Where(id => !value.Contains(id)).ToList();
                        foreach (var item in textKeysToBeRemoved)
                        {
                            lvm.Zusatzpositionen[reference].RemoveAlternativeText(item, lvm);
                        }
                    }
                }
            }

            if (lvm is LvProjectData lDataRef)
            {
                
                // The cast makes the null argument resolve to the ICalcGroup overload of GetMb.
                lDataRef.DeleteFromMbPos(lDataRef.GetMb((LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup)null), positionsToDelete, ae);

                List<string> deletedPosIndexList = [.. positionsToDelete.Select(lp => lp.PosIndex)];
                //update bietproben
                LogicSpiegel.UpdateBieterFromPosUpdate(deletedPosIndexList, lDataRef.LocalBieter);
                // The empty first list passes no updated positions, only the deleted indices.
                LogicSpiegel.UpdateSpiegelFromPosUpdate([], deletedPosIndexList, lDataRef);

            }


            // Runs for every management type, not only project data.
            UpdateLocalLbsAfterDeletion(positionsToDelete);
        }

        /// <summary>
        /// Stores a copy of the Zusatz text reduced to the content chosen by contentId, with no
        /// alternatives, under its text index, replacing any earlier trash entry. Nothing is stored
        /// when the index is unknown, or when comparing against a default-initialized text returns
        /// 0.
        /// </summary>
        public static void PutPosInTrashBin(ILvManagement management, string textIndex, int contentId)
        {
            if (!management.Zusatzpositionen.Contains(textIndex))
            {
                return;
            }
            Positionstext delPosText = new Positionstext(management.Zusatzpositionen[textIndex]);
            if (LogicItemLoad.InitializeDefaultPt(management.Zusatzpositionen[textIndex]).IsPositionstextEqual(management.Zusatzpositionen[textIndex], false, false) == 0)
            {
                return; 
            }
            delPosText.SetContent(delPosText.GetContentObject(contentId));
            delPosText.GetContentAlternatives().Clear();
            management.ZusatzpositionenTrashBin[textIndex] = delPosText;
        }

        /// <summary>
        /// For a non-local Lb, the order matters: back up, stop on any error or warning, commit the
        /// delete, then remove the Lb from the LV's local list (skipped if lvm is null) and from
        /// the global dictionary, reindexing both. A local Lb is only removed from lvm.LocalLBs.
        /// Exceptions go to ae.OnError rather than propagating.
        /// </summary>
        public static async Task DeleteLeistungsbuch(DataControl dc, ILvManagement lvm, Leistungsbuch lb, AvaError ae)
        {
            try
            {
                // delete a loaded lb (not an active one)
                if (!lb.IsLocalLb())
                {
                    // but before deleting backup the lb
                    BackupHandler bh = new BackupHandler(ae);
                    if (!ae.IsSuccessful())
                    {
                        return;
                    }
                    bh.InitHandler();
                    await bh.BackUpLb(lb.Path);
                    if (!ae.IsSuccessful() || ae.HasWarning())
                    {
                        // do not delete files when the backup isn't successful
                        return;
                    }

                    // commit lb delete
                    await dc.Ptm.CommitLbDelete(lb, ae);
                    if (!ae.IsSuccessful())
                    {
                        return;
                    }

                    lvm?.LocalLBs.Remove(lb);
                    lvm?.LocalLBs.UpdateIndex();
                    Globals.LbDictionary.Remove(lb);
                    Globals.LbDictionary.UpdateIndex();
                    return;
                }
                lvm.LocalLBs.Remove(lb);
                lvm.LocalLBs.UpdateIndex();
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }
        }

        /// <summary>
        /// Stashes every Ergaenzung text of the Lb for deletion, resets both Ergaenzung Kenndaten,
        /// and commits the changes synchronously. It then blocks until the text manager's sync is
        /// no longer busy. Running the commit through Task.Run keeps its continuations off the
        /// calling thread, so waiting with GetResult does not block on itself.
        /// </summary>
        public static void RemoveErgaenzungFromLb(DataControl dc, Leistungsbuch lb, AvaError ae)
        {
            foreach (Positionstext pos in dc.Ptm.LoadFullLeistungsbuch(lb, ae).Where(pos => pos.Herkunft == PosHerkunft.Ergaenzung))
            {
                dc.Ptm.AddPosToDeleteStash(pos);
            }
            lb.KenndatenErgaenzungsLb = new LeistungsbuchKenndaten();
            lb.KenndatenErgaenzungsLbPrecede = new LeistungsbuchKenndaten();
            try
            {
                Task.Run(() => dc.Ptm.CommitPositionstextChanges(ae)).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            ae.Report(70, Resources.LogicItemDelete_StatusCommitChangesToHarddisk);
            // Application.DoEvents keeps processing window messages while waiting, so the UI stays
            // responsive until SyncIsBusy turns false.
            while (dc.Ptm.SyncIsBusy)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// For each deleted Lg or Ulg position from a local Lb, removes its Lg/Ulg pair from that
        /// Lb's MemberLgUlg. A fresh LgUlgGroupData is passed, so finding the entry depends on how
        /// that collection compares entries. A null list does nothing.
        /// </summary>
        public static void UpdateLocalLbsAfterDeletion(List<Position> posDeletion)
        {
            if(posDeletion == null)
            {
                return;
            }
            foreach (Position lp in posDeletion.Where(pos => pos.Leistungsbuch != null && pos.Leistungsbuch.IsLocalLb() && (pos.Typ == PosTyp.Ulg || pos.Typ == PosTyp.Lg)))
            {
                // update member variable lists
                LgUlgGroupData lgD = new LgUlgGroupData
                {
                    Leistungsgruppe = lp.Leistungsgruppe,
                    Unterleistungsgruppe = lp.Unterleistungsgruppe
                };
                lp.Leistungsbuch.MemberLgUlg.Remove(lgD);
            }
        }

        #endregion
        /// <summary>
        /// Blocks deletion while any position of the LV still refers to the Lb, reporting a fatal
        /// error through ae and returning false.
        /// </summary>
        public static bool ValidateLbDeletion(ILvManagement project, Leistungsbuch lbToDelete, AvaError ae)
        {
            if (project.Positions.Any(pos => pos.Leistungsbuch == lbToDelete))
            {
                ae.OnError(Resources.LogicItemDelete_TitleLbDelete, ErrorType.Fatal, Resources.LogicItemDelete_LbIsInUseAndCantBeDeleted);
                return false;
            }
            return true;
        }
        #endregion Content Methods
    }
}

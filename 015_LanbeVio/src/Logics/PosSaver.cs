/*
 * Saves an edited position text (Positionstext) into the selected Leistungsbuch, into the project,
 * or both, and asks the user to confirm risky edits before that happens. SavePos works in stages.
 * It builds the text to store in a non-local Leistungsbuch, rewrites its images and commits it.
 * Then it works out the project-side text, updates the project's additional texts and positions,
 * and raises InsertPosition for texts that replace nothing. Every stage reports progress through
 * the shared AvaError and returns early once it is no longer successful. SendPotentialWarningBoxes
 * records a user's refusal as a fatal error in that same AvaError.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;
using LanbeVio.Properties;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LanbeVio.Logics
{
    public class PosSaver
    {
        /// <summary>
        /// The DataControl from the constructor. Its Ptm member handles every Leistungsbuch text
        /// lookup, update, image copy and commit used here.
        /// </summary>
        DataControl beb;

        /// <summary>
        /// Option bag for SavePos. EditProPos and ChangeInProject default to true, the other flags
        /// to false and the references to null.
        /// </summary>
        public class PosSaverOptions(PositionstextCollection lbTexte, Dictionary<int, int> lueckenMap)
        {
            /// <summary>
            /// After a successful Leistungsbuch commit this collection is updated in place:
            /// replaced texts are removed and changed texts are stored by their TextIndex.
            /// </summary>
            public PositionstextCollection LbTexte = lbTexte;
            /// <summary>
            /// Passed with AltPosNumber to ApplyLueckenMapToExistingPositions, but only when
            /// ChangeInProject is set and an original text exists or can be found.
            /// </summary>
            public Dictionary<int, int> LueckenMap = lueckenMap;
            public int AltPosNumber;
            public bool EditProPos = true;
            public bool ChangeInLb;
            public bool ChangeInProject = true;
            public bool ChangeAllContentIds;
            public Position PosProject;
            public ContentOrigin SourceOrigin;
            /// <summary>
            /// Read only when SourceOrigin is Template; otherwise the image update gets null as its
            /// template folder.
            /// </summary>
            public string SourceImageFolderPath;
        }

        public PosSaver(DataControl dc)
        {
            this.beb = dc;
        }

        /// <summary>
        /// Raised once per resulting text when the save replaced no old text, with content id 0,
        /// ContentOrigin.Normal and the Leistungsbücher used by the project's positions.
        /// </summary>
        public event EventHandler<PositionstextAuswahlEventArgs> InsertPosition;
        
        public void SavePos(ILvManagement lvm, Positionstext ptOriginal, Positionstext ptNew, PosSaverOptions pso, int altId, AvaError ae)
        {
            // Cancellation is checked only here; once the stages start, they run to completion or
            // stop on an error.
            if (ae.Ct.IsCancellationRequested)
            {
                return;
            }

            ae.Report(0, Resources.LogicPos_CreatingPos);

            Leistungsbuch lb = ptNew.Leistungsbuch;

            // collections for TextIndex-based updating and deleting of texts in LB
            PositionstextCollection oldTexts = new PositionstextCollection();
            // Snapshot of the original taken before any update, so UpdatePositionZusatztexte
            // receives the pre-save state; it stays null for a brand-new text.
            Positionstext originalCopy = null;

            if (ptOriginal != null)
            {
                oldTexts.Add(ptOriginal);

                // save state for later processing
                originalCopy = new Positionstext(ptOriginal);
            }

            Positionstext stammTextOriginal = null;

            // For a local Leistungsbuch stammTextOriginal stays null, so the Leistungsbuch save
            // stage below is skipped entirely.
            if (!lb.IsLocalLb()) // stammdatenbank als lb
            {
                if (pso.ChangeInLb || ptNew.Herkunft == PosHerkunft.Zusatz || 
                    ptNew.Herkunft == PosHerkunft.Standard || ptNew.Herkunft == PosHerkunft.Ergaenzung)
                {
                    ae.Report(0, Resources.LogicPos_SavingLocalText);
                    stammTextOriginal = new Positionstext(ptNew);

                    if (pso.EditProPos)
                    {
                        // With EditProPos the stored copy keeps only the content of alternative
                        // altId, moved to slot 0 with all other alternatives cleared.
                        stammTextOriginal = new Positionstext(ptNew) { Herkunft = PosHerkunft.Zusatz };
                        stammTextOriginal.SetContent(stammTextOriginal.GetContentObject(altId), 0);
                        stammTextOriginal.GetContentAlternatives().Clear();

                        // Keep the origin from the original text unless it's a project-specific change
                        if (ptOriginal != null && ptOriginal.Herkunft != PosHerkunft.Projektzusatz)
                        {
                            stammTextOriginal.Herkunft = ptOriginal!.Herkunft;
                        }
                    }
                }
                else if (ptOriginal != null)
                {
                    // Without a Leistungsbuch change, the stored counterpart of the original is
                    // looked up, falling back to ptNew when none is found.
                    stammTextOriginal = beb.Ptm.GetPositionstext(null, ptOriginal, ae) ?? ptNew;
                }
            }

            // texts changed in lb
            PositionstextCollection lbTextsChanged = new PositionstextCollection();

            // save text in selected lb
            if (stammTextOriginal != null && pso.ChangeInLb)
            {
                ae.Report(0, Resources.LogicPos_CheckingImages);

                // Template sources pass their own image folder so images are resolved there. Each
                // required copy is queued through QueueImageCopy for the target Leistungsbuch
                // rather than done inline.
                bool isTemplateSource = pso.SourceOrigin == ContentOrigin.Template;
                string templateInfoFolder = isTemplateSource ? pso.SourceImageFolderPath : null;
                ImageAttributeHandler.UpdateGrafikPath(
                    stammTextOriginal,
                    stammTextOriginal.Leistungsbuch.GrafikPath,
                    stammTextOriginal.PrintPrefix(),
                    false,
                    ae,
                    isTemplateSource,
                    templateInfoFolder,
                    (source, target) => beb.Ptm.QueueImageCopy(lb, source, target));

                // An image problem aborts before anything is written to the Leistungsbuch or the
                // project.
                if (!ae.IsSuccessful())
                {
                    return;
                }
                lbTextsChanged.Add(stammTextOriginal);

                try
                {
                    // Both collections are passed by ref. After the call, oldTexts holds the texts
                    // to drop and lbTextsChanged holds the texts to store.
                    beb.Ptm.UpdatePos(ptOriginal, stammTextOriginal, ref oldTexts, ref lbTextsChanged);

                    // Task.Run with GetResult blocks this thread until the commit finishes, and an
                    // exception thrown by the commit reaches the catch below.
                    Task.Run(() => beb.Ptm.CommitLbPositionstextChanges(lb, ae)).GetAwaiter().GetResult();
                    if (!ae.IsSuccessful())
                    {
                        return;
                    }

                    // updating lb texts
                    foreach (Positionstext pt in oldTexts)
                    {
                        // Removal runs before the assignments below, so a text that was both
                        // dropped and re-stored ends up present under its TextIndex.
                        pso.LbTexte.Remove(pt);
                    }

                    foreach (Positionstext pt in lbTextsChanged)
                    {
                        pso.LbTexte[pt.TextIndex] = pt;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in update or commit becomes a fatal error, and the project
                    // stages are skipped.
                    ae.OnError(Resources.LogicPos_UpdatePos, ErrorType.Fatal, ex.Message);
                    return;
                }
            }

            // save text as additional text in project
            if (pso.ChangeInProject || !ptNew.IsZusatzposition)
            {
                ae.Report(0, Resources.LogicPos_SavingAdditionalPos);
                Positionstext projText = ptNew;

                // source was verwendete langtext => use existing ZW as ZW (don't use langtext as ZW)
                // source was ZW and/or verwendeter LT in different locations:
                //   pso.ChangeAllContentIds == true => text as gelupus, pos contentId = 0 (template), use all others ZW and remove in all local pos the langtext content as AN
                //   pso.ChangeAllContentIds == false && pso.PosProject != null => do not change ZW or verwendeter langtext of project pos, just add new ZW and AN
                if (ptOriginal != null && lvm.Obergruppen.Count > 0 && lvm.Positions.CountTextIndexInPositions(ptOriginal.TextIndex) > 0)
                {
                    if (pso.ChangeAllContentIds)
                    {
                        // projText is still the same object as ptNew here, so ptNew itself is
                        // reduced to the chosen content at slot 0.
                        projText.SetContent(ptNew.GetContentObject(altId), 0);
                        projText.GetContentAlternatives().Clear();
                        foreach (Position pos in lvm.Positions)
                        {
                            if (pos.TextIndex == ptOriginal.TextIndex)
                            {
                                // Every project position using the original text is pointed at
                                // content 0.
                                pos.ContentId = 0;
                            }
                        }
                    }
                    else if (pso.PosProject != null && lvm.Zusatzpositionen.Contains(ptOriginal.TextIndex))
                    {
                        projText = lvm.Zusatzpositionen[ptOriginal.TextIndex];
                        // The new content becomes an extra alternative of the existing project
                        // text, and the project position is switched to the id returned for it.
                        pso.PosProject.ContentId = projText.AddAlternativeText(ptNew.GetContentObject(altId));
                    }
                }

                if (ptNew.Herkunft == PosHerkunft.Zusatz && pso.ChangeInProject)
                {
                    // A Zusatz text saved into the project always becomes a fresh Projektzusatz
                    // copy, overriding any choice made above.
                    projText = new Positionstext(ptNew) { Herkunft = PosHerkunft.Projektzusatz };
                }
                else if (!pso.ChangeInProject && ptOriginal != null && lvm.Zusatzpositionen.Contains(ptOriginal.TextIndex))
                {
                    // Without ChangeInProject, the existing project text is kept. The exception is
                    // a Zusatzposition from a non-local Leistungsbuch, which yields null.
                    projText = !projText.IsZusatzposition || lb.IsLocalLb() ? lvm.Zusatzpositionen[ptOriginal.TextIndex] : null;
                }

                if (projText != null)
                {
                    if (lbTextsChanged.Count > 0)
                    {
                        // Slot 0 held stammTextOriginal from the Leistungsbuch stage; the project
                        // text replaces it there.
                        lbTextsChanged[0] = projText;
                    }
                    else
                    {
                        lbTextsChanged.Add(projText);
                    }
                }
                else if (stammTextOriginal != null && lbTextsChanged.Contains(stammTextOriginal.TextIndex))
                {
                    // With no project text, the Leistungsbuch version is removed so it is not
                    // applied to project positions.
                    lbTextsChanged.Remove(stammTextOriginal);
                }

                // save changed text as alternative text in project-texts
                LogicPos.UpdatePositionZusatztexte(lvm, originalCopy, projText, ref oldTexts, ref lbTextsChanged);
            }

            // save text as inserted position in project
            if (pso.ChangeInProject) // as inserted
            {
                ae.Report(0, Resources.LogicPos_ApplyPosToProject);
                // A separate copy, so that adding a re-fetched original below leaves oldTexts
                // untouched; oldTexts later decides whether InsertPosition fires.
                PositionstextCollection ptOld = new PositionstextCollection();
                foreach (Positionstext pt in oldTexts)
                {
                    ptOld.Add(pt);
                }
                // A new Projektzusatz with a stored Leistungsbuch counterpart treats that
                // counterpart as the old text, so positions using it are updated too.
                if (ptOld.Count == 0 && ptNew.Herkunft == PosHerkunft.Projektzusatz && ptOriginal == null && beb.Ptm.GetPositionstextStamm(ptNew, ae) != null)
                {
                    ptOriginal = beb.Ptm.GetPositionstext(null, ptNew, ae);
                    ptOld.Add(ptOriginal);
                }
                LogicPos.UpdatePositionsInProject(beb, lvm, ptOld, lbTextsChanged, null, ae);
                if (ptOriginal is not null)
                {
                    LogicPos.ApplyLueckenMapToExistingPositions(beb, lvm, ptOriginal, pso.LueckenMap, pso.AltPosNumber, ae);
                }
                // Still true when ptOld received the re-fetched original, because only the copy
                // was extended.
                if (oldTexts.Count == 0) // inserted new position
                {
                    LeistungsbuchCollection lbs = lvm.Positions.GetUsedLBs();

                    foreach (Positionstext pt in lbTextsChanged)
                    {
                        PositionstextAuswahlEventArgs eventArgs = new PositionstextAuswahlEventArgs(pt, 0, ContentOrigin.Normal, null, lbs);
                        InsertPosition?.Invoke(this, eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Runs up to three checks. A No to the first warning records a fatal error and returns; a
        /// No to the second records one but the access check still runs.
        /// </summary>
        public void SendPotentialWarningBoxes(Positionstext ptOriginal, Positionstext ptNew, bool editProPos, bool changeInLb, AvaError ae)
        {
            // check if original text is a project text (posnumber could not be changed (else case))
            // if original is not null and posnumber is changed
            if (ptOriginal is not null && ptNew.TextIndex != ptOriginal.TextIndex && ptOriginal.Herkunft != PosHerkunft.Projektzusatz)
            {
                string warningMessage = Resources.PosInserter_ConfirmationWarning_PosNumberChanging;

                // Stamm additional texts get their own warning wording.
                if (ptOriginal.Herkunft == PosHerkunft.Zusatz)
                {
                    warningMessage = Resources.PosInserter_ConfirmationWarning_PosNumberChangingStammz;
                }

                if (AvaMessageBox.Show(warningMessage, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    ae.OnError(Resources.LogicPos_EditPos, ErrorType.Fatal, Resources.AvaError_ProcessCanceled);
                    return;
                }
            }

            // check if stammdb text is used and edit project text is not checked (overriding warning in-place)
            if (ptNew.Herkunft == PosHerkunft.Projektzusatz && !editProPos)
            {
                // The warning only matters when the Leistungsbuch holds a text for the same
                // position that the project text would shadow.
                if (beb.Ptm.GetPositionstext(null, ptNew, ae) is not null)
                {
                    if (AvaMessageBox.Show(string.Format(Resources.PosInserter_ConfirmationWarning_LocallyOverwriteLb, ptNew.PrintPosNumber(false, "Z")), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        ae.OnError(Resources.LogicPos_OverridePos, ErrorType.Fatal, Resources.AvaError_ProcessCanceled);
                    }
                }
            }

            // check if lbinfo can be write/read
            if (changeInLb && !ptNew.Leistungsbuch.IsLocalLb())
            {
                // The info file sits in the Leistungsbuch folder, named with a leading underscore;
                // for Nummer 12 this gives "_12.LBInfo".
                string path = System.IO.Path.Combine(ptNew.Leistungsbuch.Path, "_" + ptNew.Leistungsbuch.Nummer + ".LBInfo");
                // Modify access is checked up front so a write failure surfaces before saving; any
                // failure is reported into ae.
                var rar = ResourceAccess.Shared.Check(path,
                    ResourceOperation.Modify, false, true);
                rar.Failure?.Report(ae);
            }
        }
    }
}

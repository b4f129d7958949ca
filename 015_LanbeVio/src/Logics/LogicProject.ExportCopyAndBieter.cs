using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using LanbeVio.UiControls;
using System.Windows.Forms;
using System;
using LanbeVio.DataTypes.Project.Spiegel;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.FileOperations.Dtr;
using PositionPairing = (LanbeVio.DataTypes.Pos.Position FromPosition, LanbeVio.DataTypes.Pos.Position BeforePosition);
using LanbeVio.DataTypes.Preis.Discount;
using PosTyp = LanbeVio.DataTypes.Pos.Enums.PosTyp;
using Menge = LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Licensing;
using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.Logics
{
    public static partial class LogicProject
    {
        public static bool RemoveAllKgsFromProjectPositions(PositionCollection positions)
        {
            // Returns true only when at least one Kostengruppe was cleared. Returns false when
            // none were set or when the user declined.
            if (positions.Any(pos => pos is LeistungsPosition lPos && !string.IsNullOrEmpty(lPos.Kostengruppe)))
            {
                if (AvaMessageBox.Show(Resources.LogicProject_KgConfirmKgReset, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return false;

                foreach (var pos in positions.Where(pos => pos is LeistungsPosition lPos && !string.IsNullOrEmpty(lPos.Kostengruppe)))
                {
                    ((LeistungsPosition)pos).Kostengruppe = "";
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a deep copy of a given LV project to be exported through Bieterexport or compatible transfer methods.
        /// </summary>
        /// <param name="lizMode">Needed to limit the export of a given demo to 20 positions.</param>
        /// <param name="project">The project to be exported.</param>
        /// <param name="cgList">A list of special calcgroups to export as a filtered normal LV (e.g. Variantengruppe, Zusatzauftrag, Nachtragsangebot). Can be just one or null for the rood LV.</param>
        /// <param name="bieter">Chosen bieter (with or without user BietDaten)</param>
        /// <param name="mro">The calculation rounding mode.</param>
        /// <param name="removeUnused">True to create a filtered normal LV without all references to PriceGroups.</param>
        public static LvProjectData CopyProjectForExport(LanbeVio.Licensing.AccessControlClass.LizenzMode lizMode, LvProjectData project, List<LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup> cgList, BieterClass bieter, SettingsMengenRounding mro, bool removeUnused, bool ignoreVariantengruppen, bool writeNullMengen, AvaError ae)
        {
            // A cancellation is checked before the copy and on each position pass, and it ends the
            // export with an exception.
            ae.Ct.ThrowIfCancellationRequested();

            // create a new project with copied positions
            var p = new LvProjectData(project, false);

            // create a temporary Hg / Og collection to get only used Hg / OgInput
            var usedHgs = new HashSet<Hauptgruppe>();
            var usedOgs = new HashSet<Obergruppe>();

            // The original positions are scanned here because their Hg and Og references still
            // point to project's groups, which is what hauptgruppenToRemove is compared against.
            foreach (var pos in project.Positions)
            {
                ae.Ct.ThrowIfCancellationRequested();

                // only ungeteilte positions and folgepositions mark their Hg / Og as used, if removeUnused is false or they are in the calcGroup
                if (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)
                    if (!removeUnused || pos.IsPosInCalcGroup(cgList))
                    {
                        usedHgs.Add(pos.Hauptgruppe);
                        usedOgs.Add(pos.Obergruppe);
                    }
            }

            // remove unused Hg's and Og's
            var hauptgruppenToRemove = project.Hauptgruppen.Where(hg => !usedHgs.Contains(hg)).ToHashSet();
            var obergruppenToRemove = project.Obergruppen.Where(og => !usedOgs.Contains(og)).ToHashSet();

            foreach (var pos in project.Positions)
            {
                if (hauptgruppenToRemove.Contains(pos.Hauptgruppe) || obergruppenToRemove.Contains(pos.Obergruppe))
                {
                    // Remove is given the original position, so PositionCollection must find the
                    // copy by key such as PosIndex and not by reference.
                    p.Positions.Remove(pos);
                }
            }

            // The copied positions still point to the source project's groups until this call
            // rebinds them.
            FixCopiedPositionReferences(p.Positions, p.Hauptgruppen, p.Obergruppen);

            // This trimming runs only for the root LV (a null entry in cgList), a Variante-type
            // Variantengruppe or a Zusatzauftrag. cgList must not be null here, or Contains
            // throws.
            if (removeUnused && (cgList.Contains(null) || cgList.FirstOrDefault() is LanbeVio.DataTypes.Project.Spiegel.Variantengruppe { VarType: VarType.Variante } or Zusatzauftrag))
            {
                // remove no more needed variable item references to positions that are not exported
                foreach (var pos in project.Positions)
                {
                    // Positions without a set Einheit are never removed or rewritten in this loop.
                    if (!LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit))
                    {
                        continue;
                    }
                    else if ((!writeNullMengen || pos.Menge.Entries.Count != 0) && !pos.IsPosInCalcGroup(cgList))
                    {
                        p.Positions.Remove(pos);
                        continue;
                    }

                    // The copy is found by PosIndex, so pos must still be in p.Positions. A
                    // position removed earlier for an unused Hg or Og would make this lookup fail.
                    var newPos = p.Positions[pos.PosIndex];
                    newPos.Art = PosArt.Normalposition;

                    if (newPos is LeistungsPosition lp)
                    {
                        lp.Zuordnungszeichen = "";
                        lp.Variante = "";
                    }

                    if (cgList.Any(cg => cg is Zusatzauftrag) || cgList.Contains(null))
                    {
                        // The Menge is collapsed to the sum over the chosen groups, using a
                        // precision of 0.001 (Decimal(1,0,0,false,3)), and then written back as a
                        // single input value.
                        var mengeNew = pos.Menge.GetSum(cgList, null, null, Menge.MType.None, new Decimal(1, 0, 0, false, 3));

                        if (mengeNew == Decimal.Zero)
                        {
                            if (!writeNullMengen)
                            {
                                p.Positions.Remove(pos);
                            }
                            // else: just write the empty position
                        }
                        else
                        {
                            // The Menge is reset first so that the summed value replaces the old
                            // entries instead of adding to them.
                            p.Positions[pos.PosIndex].Menge.ResetMenge();
                            p.Positions[pos.PosIndex].SetMenge(Menge.MType.Input, mengeNew);
                        }
                    }
                }

                // remove positions that became unnecessary
                foreach (var pos in LogicProject.RemoveUnnecessaryProjectPositions(p.Positions, true, null, ae, true, false))
                {
                    p.Positions.Remove(pos);
                }
                foreach (var pos in LogicProject.RemoveUnnecessaryProjectPositions(p.Positions, false, null, ae, true, false))
                {
                    p.Positions.Remove(pos);
                }

                // remove Zuordnungszeichen and Varianten of project
                p.Zuordnungszeichen.Clear();
                p.Varianten.Clear();
            }

            // Without Variantengruppen, Wahlpositionen become Eventualpositionen so that no
            // alternative items are left without a group.
            if (ignoreVariantengruppen)
            {
                foreach (var pos in p.Positions)
                {
                    if (pos is LeistungsPosition lp)
                    {
                        lp.Zuordnungszeichen = "";
                        lp.Variante = "";

                        if (lp.Art == PosArt.Wahlposition)
                            lp.Art = PosArt.Eventualposition;
                    }
                }
                // remove Zuordnungszeichen and Varianten of project
                p.Zuordnungszeichen.Clear();
                p.Varianten.Clear();
            }

            // The current Variantengruppe is only set when exactly one non-null group was chosen.
            // If the group is not in p.Varianten, for example after they were cleared above, it
            // becomes null.
            if (cgList.Any(x => x != null) && cgList.Count == 1)
            {
                // set current varianengruppe to first one in cgList
                p.CurrentVariantengruppe = p.Varianten.FirstOrDefault(vgc => vgc.Index == cgList[0].Index);
            }

            // A Zusatzauftrag export never has a current Variantengruppe, so
            // FixSpiegelVariantenChanges returns right away.
            if (cgList.Any(cg => cg is Zusatzauftrag))
            {
                p.CurrentVariantengruppe = null;
            }

            // This has to run after CurrentVariantengruppe is set, because it reads that value to
            // decide how to change or remove positions.
            FixSpiegelVariantenChanges(p, removeUnused, mro, ae);

            // A BieterSpiegel brings its prices, gaps and variables into the copy. A
            // Kostenschätzung bieter is attached without copying.
            if (bieter is BieterSpiegel bie)
            {
                CopyBieterSpiegelToProject(p, bie);
            }
            else if (bieter is { FromKostenschaetzung: true })
            {
                p.LocalBieter = bieter;
            }

            // handle Demobeschränkung for bieterexport, letztegrenzeinformationen etc
            var allowdPositions = 20;
            // Demo licences keep at most 20 positions. Example: with 35 positions only the first
            // 20 are looked at, and the result can be shorter.
            if (p.Positions.Count > allowdPositions && lizMode == LanbeVio.Licensing.AccessControlClass.LizenzMode.Demo)
            {
                // only take first 20 positions
                var tmp = p.Positions.Take(allowdPositions).ToList();

                // looks if there's a position with the typ 'folge' or 'ungeteilt' with typ 'position', save it's index if there is at least one
                var tmpPositions = new PositionCollection();
                bool ungeteilteDemo = false;

                // The loop walks backwards and starts adding only from the last Folgeposition or
                // UngeteiltePosition onward, so trailing headers with no item are dropped. The
                // positions are also added in reverse order.
                for (int i = tmp.Count - 1; i >= 0; i--)
                {
                    if (tmp[i].Typ == PosTyp.Folgeposition || tmp[i].Typ == PosTyp.UngeteiltePosition)
                        ungeteilteDemo = true;

                    if (ungeteilteDemo)
                        tmpPositions.Add(tmp[i]);
                }

                // After trimming, tmpPositions holds at most 20 positions, so this warning is
                // always raised for a demo export with more than 20 positions.
                if (tmpPositions.Count < p.Positions.Count)
                {
                    ae.OnError(Resources.LogicProject_DemoLimitation, ErrorType.Warning, Resources.LogicProject_LvExportLimitedTo20Pos);
                }
                p.Positions = tmpPositions;
            }

            return p;
        }

        /// <summary>
        /// Rebinds copied positions and Obergruppen to the Hauptgruppen and Obergruppen of the
        /// target collections by Nummer and Index. Every referenced Obergruppe Index must exist in
        /// obergruppen, or the dictionary lookup throws KeyNotFoundException.
        /// </summary>
        public static void FixCopiedPositionReferences(PositionCollection positions, HauptgruppeCollection hauptgruppen, ObergruppeCollection obergruppen)
        {
            if (hauptgruppen.Count > 0)
            {
                // set Hauptgruppenparents of obergruppen, to copied ones or null if not bound
                foreach (var og in obergruppen)
                {
                    var parentNummer = og.HauptgruppeParent?.Nummer;

                    if (!string.IsNullOrEmpty(parentNummer))
                        og.HauptgruppeParent = hauptgruppen[parentNummer];
                }
            }

            // expensive but seems to be necessary because Sorted OGs have pointers to HGs that are not contained in the new HGs List
            var obergruppenDict = new SortedDictionary<string, Obergruppe>();
            foreach (var og in obergruppen)
            {
                // Add throws on a duplicate Index, so obergruppen must have unique indices.
                obergruppenDict.Add(og.Index, og);
            }

            // set new Hauptgruppenreferences in PositionCollection and maybe in Nachlass
            foreach (var pos in positions)
            {
                if (pos.Hauptgruppe != null)
                {
                    // A Hauptgruppe whose Nummer is not in hauptgruppen becomes null here instead
                    // of keeping the old reference.
                    pos.Hauptgruppe = hauptgruppen.FirstOrDefault(hg => pos.Hauptgruppe.Nummer == hg.Nummer);
                }

                if (pos.Obergruppe != null)
                {
                    pos.Obergruppe = obergruppenDict[pos.Obergruppe.Index];
                }
            }
        }

        /// <summary>
        /// Applies the current Variantengruppe to the copied project by changing position Art or
        /// removing positions. It does nothing when no group is current.
        /// </summary>
        private static void FixSpiegelVariantenChanges(LvProjectData project, bool removeUnused, SettingsMengenRounding mro, AvaError ae)
        {
            // swap normal Pos with Wahlpos, because variantenwechsel will only change wahlpositions, that causes problems ;)
            if (project.CurrentVariantengruppe == null)
            {
                return;
            }

            if (project.CurrentVariantengruppe.VarType == VarType.Variante && !removeUnused)
            {
                foreach (var zz in project.Zuordnungszeichen)
                {
                    // find selected Zuordnungszeichen variant value
                    if (project.CurrentVariantengruppe.ZzVarDictionary.TryGetValue(zz.Zeichen, out var currentVariante) && currentVariante != "0" && !String.IsNullOrEmpty(currentVariante))
                    {
                        // list of LeistungsPosition that shouldn't be swapped
                        var changedLps = new List<LeistungsPosition>();

                        // look for Wahlpos, that should become normalPos
                        foreach (var lp in project.Positions.Where(pos => pos is LeistungsPosition lpos && lpos.Art == PosArt.Wahlposition && lpos.Zuordnungszeichen == zz.Zeichen && lpos.Variante == currentVariante).Cast<LeistungsPosition>())
                        {
                            lp.Art = PosArt.Normalposition;
                            lp.Variante = "0";
                            // Positions already promoted are recorded so the next loop does not
                            // turn them straight back into Wahlpositionen, since they now have
                            // Variante "0".
                            changedLps.Add(lp);
                        }

                        // look for NormalPos, that should become wahlPos
                        foreach (var lp in project.Positions.Where(pos => pos is LeistungsPosition lpos && lpos.Art == PosArt.Normalposition && lpos.Zuordnungszeichen == zz.Zeichen && lpos.Variante == "0" && !changedLps.Contains(pos)).Cast<LeistungsPosition>())
                        {
                            lp.Art = PosArt.Wahlposition;
                            lp.Variante = currentVariante;
                        }
                    }
                }
            }
            else
            {
                // The loop runs over a snapshot with ToList because positions are removed from the
                // collection while it runs.
                foreach (var pos in project.Positions.ToList())
                {
                    if (project.CurrentVariantengruppe.VarType == VarType.Spiegel)
                    {
                        if (!pos.IsPosInCalcGroup(project.CurrentVariantengruppe))
                        {
                            if (removeUnused)
                                project.Positions.Remove(pos);    // if they should be removed and aren't part of a spiegelbildliche assigned Gruppe
                            else
                                pos.Art = PosArt.Eventualposition;    // if they shouldn't be removed and aren't part of a spiegelbildliche assigned group
                        }
                        else
                        {
                            pos.Art = PosArt.Normalposition;
                            // The Menge is overwritten only when the group sum differs, so
                            // positions with matching totals keep their detailed entries.
                            if (pos.GetSum(mro, project.CurrentVariantengruppe) != pos.GetSum(mro))
                                pos.SetMenge(Menge.MType.None, pos.GetSum(mro, project.CurrentVariantengruppe));
                        }
                    }
                    else // if it's not a Spiegel, positions outside the group are removed
                    {
                        if (pos.IsPosInCalcGroup(project.CurrentVariantengruppe))
                            pos.Art = PosArt.Normalposition;
                        else project.Positions.Remove(pos);
                    }
                }
            }

            // Empty structural positions left over after the removals are deleted.
            LogicItemDelete.DeletePositionen(RemoveUnnecessaryProjectPositions(project.Positions, ae), project, ae);
        }

        /// <summary>
        /// Points copied prices, discounts and local estimate prices to the positions in the new
        /// collection with the same PosIndex. Entries whose PosIndex is not present keep their old
        /// parent.
        /// </summary>
        public static void FixCopiedPreisData(PositionCollection positions, PositionPreisCollection preise, NachlassCollection discounts, SchaetzDatenPreisCollection localSp)
        {
            foreach (var pp in preise.Where(pp => positions.Contains(pp.Parent.PosIndex)))
            {
                pp.Parent = positions[pp.Parent.PosIndex];
            }

            // Discounts with a null Parent are skipped.
            foreach (var n in discounts.Where(n => n.Parent != null && positions.Contains(n.Parent.PosIndex)))
            {
                n.Parent = positions[n.Parent.PosIndex];
            }

            if (localSp != null)
            {
                foreach (var lsp in localSp.OfType<SchaetzDatenPreisProjekt>())
                {
                    if (positions.Contains(lsp.ParentPos.PosIndex))
                    {
                        lsp.ParentPos = positions[lsp.ParentPos.PosIndex];
                    }
                }
            }
        }

        public static void FixCopiedParameters(PositionCollection positions)
        {
            foreach (var lp in positions.OfType<LeistungsPosition>())
            {
                // Only PosRefs whose target exists in this collection are rebound. Others still
                // point to the source position.
                foreach (var vii in lp.Variables.OfType<VariableItemPos>().Where(vii => vii.PosRef != null && positions.Contains(vii.PosRef.PosIndex)))
                {
                    vii.PosRef = (LeistungsPosition)positions[vii.PosRef.PosIndex];
                }
            }
        }

        // mimics Projekt.InsertBieter and some other stuff but with a new project instead of bieter, mostly for KSP aka Kostenschätzung-Projekt
        private static void CopyBieterSpiegelToProject(LvProjectData project, BieterSpiegel bieter)
        {
            // copy bieterdata
            project.LocalBieter = new BieterClass(bieter);

            // copy local prices
            FixCopiedPreisData(project.Positions, project.LocalBieter.ProjectPreise, project.LocalBieter.Discounts, project.ProjektSchaetzpreise);

            foreach (var pos in project.Positions)
            {
                if (pos is LeistungsPosition lp)
                {
                    // handle positionslücken
                    lp.Positionsluecken = bieter.LueckenDictionary.GetLueckenForPosition(lp);

                    // copy variables
                    foreach (var vii in bieter.Variables.OfType<VariableItemPos>().Where(vii => vii.PosRef != null && Equals(vii.PosRef.PosIndex, lp.PosIndex)))
                    {
                        // Bieter is set to null so that the copied variable belongs to the project
                        // and not to the source bieter.
                        var newVii = new VariableItemPos(vii) { Bieter = null, PosRef = lp };

                        lp.Variables[newVii.Kennung] = newVii;
                    }
                }
            }

            if (bieter.IsVirtualBieter)
            {
                project.LocalBieter.IsVirtualBieter = true;
            }
        }

        public static BieterClass InsertBieterInProjectFromNewProject(DataControl dc, LvProjectData projectOriginal, LvProjectData projectBieterData, AvaError ae, BieterClass existingBieter, ImportParams ip, int btNr = -1)
        {
            return InsertBieterInProjectFromNewProject(dc, projectOriginal, projectBieterData, ae, existingBieter, ip, btNr, true);
        }

        public static BieterClass InsertBieterInProjectFromNewProject(DataControl dc, LvProjectData projectOriginal, LvProjectData projectBieterData, AvaError ae, BieterClass existingBieter, ImportParams ip, int btNr, bool insertBieter)
        {
            ae.Ct.ThrowIfCancellationRequested();

            // 95 is the progress value given to ae.Report.
            ae.Report(95, Resources.LogicProject_InsertBieterStatusStartedCreating);

            // looks for errors that will not throw an exception
            ValidateBieterOfProject(dc, projectOriginal, projectBieterData, ip, existingBieter != null, ae);

            if (ip.ShouldSetUnitedBieter())
            {
                SetProjectFromUnitedBieterInput(dc, projectBieterData, ip, ae);
            }


            // The validation errors are raised before the bieter number is assigned or anything is
            // inserted, so a failed import leaves projectOriginal unchanged.
            if (!ae.IsSuccessful())
            {
                throw new InvalidOperationException(ae.PrintToString(false));
            }

            BieterClass newBieter;
            // if IP.InsertBieterToSpiegel is false, then copy it to the project as a local Kostenschätzung-Bieter. This will happen in Abrufe for example, otherwise it'll be treated normally as in Kostenschätzung.
            if (ip.InsertBieterToSpiegel)
            {
                var dtrBieterNummer = projectBieterData.Kenndaten.Bieternummer; // get the original bieternummer for comparisons (e.g. in Lvm-Merge)
                btNr = GetBieterNumber(dc, ae, existingBieter, btNr, dtrBieterNummer);

                if (!ae.IsSuccessful())
                {
                    throw new Exception(Resources.LogicProject_InsertBieterBieterNumberInvalid);
                }

                newBieter = CreateBieterSpiegelFromProject(dc, projectOriginal, projectBieterData, btNr, ip, ae);
            }
            else
            {
                newBieter = CreateBieterFromProject(dc, projectOriginal, projectBieterData, false, ip, ae);
            }

            if (!ae.IsSuccessful())
            {
                throw new Exception(Resources.LogicProject_InsertBieterErrorCreation);
            }

            // Inside the Kostenschätzung module the bieter is only created and returned, not
            // inserted.
            if (insertBieter && dc.CurrentModule != ProgramModule.Kostenschaetzung)
            {
                if (existingBieter != null)
                {
                    // merge existing bieter with the dtr file
                    var logicLvmMerge = new LogicLvmMerge(ae, dc.Config, projectOriginal, projectBieterData, existingBieter, newBieter);
                    // A merge keeps the identity of the existing bieter. Its number came from
                    // GetBieterNumber.
                    logicLvmMerge.MergeBieter();
                }
                else if (ip.InsertBieterToSpiegel)
                {
                    // add the dtr bieter to the Spiegel
                    InsertBieter(projectOriginal.Spiegel, (BieterSpiegel)newBieter, ae.ErrorList);
                }
                else
                {
                    projectOriginal.LocalBieter = newBieter;
                }
            }

            if (!ae.IsSuccessful())
            {
                throw new Exception(Resources.LogicProject_InsertBieterInsertionFailed);
            }

            return newBieter;
        }

        // util method for inserting a dtr bieter into a lvm project. Determines the bieternumber to use.
        private static int GetBieterNumber(DataControl dc, AvaError ae, BieterClass existingBieter, int btNr, int dtrBieterNummer)
        {
            // For an existing BieterSpiegel its own number always wins over btNr and the number
            // from the dtr file. Other existing bieters keep the btNr that was passed in.
            if (existingBieter != null)
            {
                if (existingBieter is BieterSpiegel bieterSpiegel)
                {
                    btNr = bieterSpiegel.BieterNumber; // if it's an existing bieter in Angebotsvergabe: set it's bieternumber as the btNr so that there can't happen any unexpected effects with the positionname
                }
            }
            else if (btNr is -1)
            {
                // if no specific bieternumber is available, set it by dtr number or the next free bieternumber
                if (dtrBieterNummer is 0)
                {
                    // if bieternumber couldn't be read, set it to auto-bieternummer
                    btNr = LogicSpiegel.GetNextFreeBieterNumber(dc.Project.Spiegel.BieterDictionary);
                }
                else if (dc.Project.Spiegel.BieterDictionary.ContainsKey(dtrBieterNummer)) // if dtrBieterNummer is already available in actual project, look for free bieternumber
                {
                    btNr = LogicSpiegel.GetNextFreeBieterNumber(dc.Project.Spiegel.BieterDictionary);

                    ae.OnError(Resources.LogicProject_InsertBieterTitle, ErrorType.Warning, Resources.LogicProject_GetBieterNumberDtrNumberNotAvailable, dtrBieterNummer, btNr);
                }
                else // choose original dtr bieter number
                {
                    btNr = dtrBieterNummer;
                }
            }
            else if (dc.Project.Spiegel.BieterDictionary.ContainsKey(btNr))
            {
                // if a bieternumber is given, set it if available
                ae.OnError(Resources.LogicProject_InsertBieterTitle, ErrorType.Warning, Resources.LogicProject_GetBieterNumberDtrNumberNotAvailable, dtrBieterNummer, btNr);
                btNr = LogicSpiegel.GetNextFreeBieterNumber(dc.Project.Spiegel.BieterDictionary);
            }
            else if (dtrBieterNummer != btNr && dtrBieterNummer != 0)
            {
                // if dtr and the choosen bieternumber are different => write warning
                ae.OnError(Resources.LogicProject_InsertBieterTitle, ErrorType.Warning, Resources.LogicProject_GetBieterNumberSelectedNumberDiffersFromDtrNumber, dtrBieterNummer, btNr);
            }
            return btNr;
        }

        public static void InsertBieter(PreisSpiegel ps, BieterSpiegel bieter, ErrorDataCollection importErrors)
        {
            // Dictionary.Add throws if BieterNumber is already used, so the number must come from
            // GetBieterNumber or be free.
            ps.BieterDictionary.Add(bieter.BieterNumber, bieter);
            bieter.IsActive = true;
            bieter.DtrImportErrors = importErrors;
            // The inserted bieter becomes active and current, and keeps the import errors from its
            // dtr import.
            ps.CurrentBieter = bieter;
        }
    }
}

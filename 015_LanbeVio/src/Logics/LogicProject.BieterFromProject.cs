/*
 * Checks an imported bidder project against the existing project and moves the bidder's prices,
 * discounts, control sums and gap (Lücken) texts onto the existing positions.
 * ValidateBieterOfProject first matches positions by PosIndex or UnitedPosIndex and reports
 * differences into the shared AvaError. CreateBieterSpiegelFromProject and CreateBieterFromProject
 * then re-parent the bidder data onto existing positions and drop entries that have no target.
 * SetProjectFromUnitedBieterInput expands united import positions into the project's detail
 * positions, and SetBieterFromPreistabelle fills prices from cost-estimate tables.
 */
using System;
using System.Linq;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Logics
{
    public static partial class LogicProject
    {
        /// <summary>
        /// Works in two passes over positions that have an Einheit. The first pass decides whether
        /// the import belongs to this project at all. If it does not, the error list is replaced by
        /// a single Fatal entry and the method returns early. Otherwise the second pass compares
        /// each imported position with its counterpart and reports differences into ae. Both
        /// projects may be changed here, through the LB switch and Leistungsbuch reassignment.
        /// </summary>
        private static void ValidateBieterOfProject(DataControl dc, LvProjectData projectExisting,
            LvProjectData projectNew, ImportParams ip, bool insertToExisting, AvaError ae)
        {
            // Only positions with a set Einheit take part in matching; text-only entries are
            // ignored on both sides.
            var posEx = new PositionCollection(projectExisting.Positions
                .Where(pos => pos.Einheit.IsSet()).ToList());
            var posNew = new PositionCollection(projectNew.Positions
                .Where(pos => pos.Einheit.IsSet()).ToList());
            // Becomes true as soon as any one existing position is found in the import, so a
            // single match is enough to accept the data.
            var positionsEqual = false;
            // Set only when a position outside a united Hauptgruppe was matched through
            // UnitedPosIndex rather than its exact PosIndex. That match hints at a different
            // Leistungsbuch and triggers HandlePossibleWrongLb.
            var neutralPosCheckEnabled = false;

            foreach (var pos in posEx)
            {
                if (pos is LeistungsPosition posEL)
                {
                    // The "Z" prefix text only labels the position as the source of each message.
                    var posText = posEL.PrintPrefix(false, "Z");
                    if (posNew.Contains(posEL.PosIndex))
                    {
                        positionsEqual = true;
                    }
                    else
                    {
                        // For a Hauptgruppe imported as united, a missing exact index is expected,
                        // so the match falls back to UnitedPosIndex. A miss is reported as an
                        // Error here, but only as a Warning in the non-united branch.
                        if (ip.GetUnitedImport(posEL.Hauptgruppe))
                        {
                            if (posNew.Any(lpEx => lpEx.UnitedPosIndex == posEL.UnitedPosIndex))
                            {
                                positionsEqual = true;
                            }
                            else
                            {
                                // When inserting into an existing bidder, positions missing from
                                // the import are tolerated without a message.
                                if (!insertToExisting)
                                {
                                    ae.OnError(posText, ErrorType.Error, Properties.Resources.LogicProject_InsertBieterWarningPositionMissingInImportData);
                                }
                            }
                        }
                        else
                        {
                            if (posNew.Any(lpEx => lpEx.UnitedPosIndex == posEL.UnitedPosIndex))
                            {
                                neutralPosCheckEnabled = true;
                                positionsEqual = true;
                            }
                            else
                            {
                                if (!insertToExisting)
                                {
                                    ae.OnError(posText, ErrorType.Warning, Properties.Resources.LogicProject_InsertBieterWarningPositionMissingInImportData);
                                }
                            }
                        }
                    }
                }
            }

            //Edge Case: Positions does exist, but parent pos was removed.
            //No changes within any (UP) Positions is possible
            //Dirty search over all LBs with old hard changed Zuschlag Numbers
            if (!positionsEqual)
            {
                // The fallback accepts the import when every new Leistungsposition with a
                // Bieterlücke exists by PosIndex in the existing project. If no new position has a
                // Bieterlücke, All returns true for the empty sequence and the import is accepted.
                positionsEqual =
                    projectNew.Positions.Where(x => x is LeistungsPosition lpNew &&
                                                    lpNew.Positionsluecken.Any(pl => pl.IsBieterluecke))
                        .All(lp => projectExisting.Positions.Contains(lp.PosIndex));
            }

            // Runs before the second pass so that the comparison below already sees the
            // Leistungsbuch that may have been replaced.
            if (neutralPosCheckEnabled)
            {
                HandlePossibleWrongLb(dc, projectNew, ae);
            }
            
            if (!positionsEqual)
            {
                // Earlier warnings about single positions are discarded so that only the fatal
                // mismatch remains. The return also skips UpdateIndex.
                ae.ErrorList.Clear();
                ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Fatal, 
                    Properties.Resources.LogicProject_InsertBieterDataDoesNotFitToProject);
                return;
            }

            // All positions in the import are checked here, including ones that did not exist in
            // the first pass.
            foreach (var pos in projectNew.Positions)
            {
                if (pos is LeistungsPosition lp && lp.Einheit.IsSet())
                {
                    // Exact PosIndex matches in non-united groups are compared field by field with
                    // IsEqual. United groups are compared by their united content, and anything
                    // else falls through to the Obergruppe/Leistungsbuch repair branch.
                    var posText = lp.PrintPrefix(false, "Z");
                    //Exact compare of positions
                    if (projectExisting.Positions.Contains(lp.PosIndex) && !ip.GetUnitedImport(lp.Hauptgruppe))
                    {
                        ((LeistungsPosition)projectExisting.Positions[lp.PosIndex])
                            .IsEqual(dc.Config, lp, ae, true);
                    }
                    //Compare united content
                    else if (ip.GetUnitedImport(lp.Hauptgruppe))
                    {
                        // Takes the first existing position sharing the united index. Further
                        // detail positions with the same UnitedPosIndex are not compared.
                        var exPos = (LeistungsPosition)projectExisting.Positions
                            .FirstOrDefault(ex => ex.UnitedPosIndex == lp.UnitedPosIndex);
                        if (exPos != null)
                        {
                            exPos.IsEqualOgUnited(lp, ae);
                        }
                        else
                        {
                            ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Error,
                                Properties.Resources.LogicProject_InsertBieterWarningPositionIsNotExisitingInProject, posText);
                        }
                    }
                    //Edge Case: Same Postions with different former LV-Buch name, Ändert nichts an Leistungen
                    //LB defines output. Here we are able to fix the issue just internaly 
                    else
                    {
                        // Finds an existing Obergruppe with the same Nummer whose Hauptgruppe
                        // parent is either absent or has the same Nummer as the import's. An
                        // import position without an Obergruppe never matches.
                        var exOg = projectExisting.Obergruppen.FirstOrDefault(og =>
                            lp.Obergruppe != null && og.Nummer == lp.Obergruppe.Nummer && (og.HauptgruppeParent ==
                                                                                           null ||
                                                                                           (lp.Hauptgruppe != null &&
                                                                                            og.HauptgruppeParent
                                                                                                .Nummer ==
                                                                                            lp.Hauptgruppe
                                                                                                .Nummer)));
                        // Leistungsbücher are compared by reference. A different instance is
                        // replaced by the existing project's one, so the position compares and
                        // outputs under the project's book.
                        if (exOg != null && !ReferenceEquals(exOg.Leistungsbuch, lp.Leistungsbuch))
                        {
                            lp.Leistungsbuch = exOg.Leistungsbuch;
                            // Even after the book is reassigned, a position absent from the
                            // existing project is still reported as not existing.
                            if (projectExisting.Positions.Contains(lp.PosIndex))
                            {
                                //Reached on PC vs iPad, difference with Tiefbaubuch not glr vs Tiefbaubuch glr
                                //=> LV Title changes and output differs, but all pos values identical
                                //Not gut, but can not be prevented
                                ((LeistungsPosition)projectExisting.Positions[lp.PosIndex]).IsEqual(dc.Config, lp,
                                    ae, true);
                            }
                            else
                            {
                                ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Error,
                                    Properties.Resources.LogicProject_InsertBieterWarningPositionIsNotExisitingInProject,
                                    posText);
                            }
                        }
                        else
                        {
                            ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Error,
                                Properties.Resources.LogicProject_InsertBieterWarningPositionIsNotExisitingInProject,
                                posText);
                        }
                    }
                }
            }

            // Refreshes the index of the import's positions once, after the loop may have changed
            // their Leistungsbuch.
            projectNew.Positions.UpdateIndex();
        }

        /// <summary>
        /// Builds the bidder with bieterSpiegel set to true, so gap merging into the existing
        /// project is skipped. The bidder is then wrapped with the import's positions. After that,
        /// each existing Leistungsposition present in the import has its gap list checked by count
        /// and by text, and the gaps are re-keyed under the existing PosIndex.
        /// </summary>
        private static BieterSpiegel CreateBieterSpiegelFromProject(DataControl dc, LvProjectData projectExisting,
            LvProjectData projectNew, int bieterNumber, ImportParams ip, AvaError ae)
        {
            var bsOut = new BieterSpiegel(CreateBieterFromProject(dc, projectExisting, projectNew, true, ip, ae), bieterNumber, projectNew.Positions, false);

            // This dictionary replaces the BieterSpiegel's own at the end, so gaps of positions
            // not matched here are dropped.
            var lueckenDict = new PositionsLueckenDictionary();
            foreach (var pos in projectExisting.Positions)
            {
                if (pos is LeistungsPosition posEx)
                {
                    var posText = posEx.PrintPrefix(false, "Z");
                    if (projectNew.Positions.Contains(posEx.PosIndex) && posEx.ArePosLueckenAvailable(Positionsluecke.Access.All))
                    {
                        //all lueckens from existing project positions
                        //should be equal to import of correct project
                        var lueckenProject = bsOut.LueckenDictionary.GetLueckenForPosition(posEx, null);

                        // Counts ignore Bl and Bo gaps on both sides. Example: existing has gaps
                        // [Al, Bl, Al] giving 2, and the import has three Al gaps giving 3, so the
                        // "more gaps" error is raised.
                        if (lueckenProject.Count(l => l.Typ != LueckenType.Bl && l.Typ != LueckenType.Bo) >
                            posEx.Positionsluecken.Count(l => l.Typ != LueckenType.Bl && l.Typ != LueckenType.Bo))
                        {
                            ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Error,
                                Properties.Resources.LogicProject_InsertBieterPosInDtrContainsMoreLueckenThanAvailable, posText);
                        }
                        if (lueckenProject.Count(l => l.Typ != LueckenType.Bl && l.Typ != LueckenType.Bo) <
                            posEx.Positionsluecken.Count(l => l.Typ != LueckenType.Bl && l.Typ != LueckenType.Bo))
                        {
                            ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Error,
                                Properties.Resources.LogicProject_InsertBieterPosInDtrContainsLessLueckenThanAvailable, posText);
                        }

                        // Gaps are paired by list position i, including Bl and Bo entries. Pairing
                        // stops as soon as the import list runs out.
                        for (var i = 0; i < posEx.Positionsluecken.Count; i++)
                        {
                            if (lueckenProject.Count <= i)
                                break;

                            var lueckeExisitng = posEx.Positionsluecken[i];
                            // Bl, Bo and Ab gaps are never compared. On an LV import the existing
                            // gap text is emptied instead.
                            if (lueckeExisitng.Typ == LueckenType.Bl || lueckeExisitng.Typ == LueckenType.Bo
                                || lueckeExisitng.Typ == LueckenType.Ab)
                            {
                                if (ip.ImportLv)
                                {
                                    lueckeExisitng.Text = "";
                                }
                            }
                            else
                            {
                                var lueckeProject = lueckenProject[i];
                                // Text is compared only when both gaps have the same type. On a
                                // difference the error shows both texts, and the import gap takes
                                // the existing text, so the project's wording wins.
                                if (lueckeProject.Typ == lueckeExisitng.Typ &&
                                    !PositionstextContent.LangtextComparer(lueckeProject.Text, lueckeExisitng.Text))
                                {
                                    LueckenComparisonError(lueckeExisitng.Text, lueckeProject.Text, i, posEx, ae);
                                    lueckeProject.Text = lueckeExisitng.Text;
                                }
                            }
                        }

                        // Every import gap is stored, including unpaired extra ones, keyed by the
                        // existing position's index.
                        foreach (var luecke in lueckenProject)
                        {
                            lueckenDict.Add(luecke, posEx.PosIndex);
                        }
                    }
                }
            }
            bsOut.LueckenDictionary = lueckenDict;
            return bsOut;
        }

        /// <summary>
        /// Emits a plain error plus an HTML variant showing both texts side by side. The gap number
        /// is 1-based, so count 0 is displayed as 1.
        /// </summary>
        private static void LueckenComparisonError(string ltPro, string ltBieter, int count, PositionsIndexClass posNumber, AvaError ae)
        {
            ae.OnError(posNumber.PrintPrefix(false, "Z"), ErrorType.Error,
                Properties.Resources.LogicProject_InsertBieterAuschreiberLueckenDoNotFit);
            ae.OnErrorXml(posNumber.PrintPrefix(false, "Z"), ErrorType.Error,
                string.Format(Properties.Resources.LogicProject_InsertBieterAuschreiberLueckenDoNotFitHtmlDifference, count + 1, ltPro, ltBieter),
                $"{posNumber.PrintPrefix(false, "Z")}: {LueckenType.Al.ShortDisplay} {count + 1}");
        }

        /// <summary>
        /// Returns the import's LocalBieter instance itself, modified in place. Prices, discounts
        /// and control sums are rebuilt into new collections whose parents point to existing
        /// project positions where possible.
        /// </summary>
        private static BieterClass CreateBieterFromProject(DataControl dc, LvProjectData projectExisting,
            LvProjectData projectNew, bool bieterSpiegel, ImportParams ip, AvaError ae)
        {
            var bsOut = projectNew.LocalBieter;

            // Outside the Spiegel path, the import's gaps are merged with the existing ones. The
            // merged import list then replaces the existing position's gap list, which changes the
            // existing project.
            if (!bieterSpiegel)
            {
                foreach (var pos in projectExisting.Positions)
                {
                    if (pos is LeistungsPosition posEx)
                    {
                        if (projectNew.Positions.Contains(posEx.PosIndex))
                        {
                            var posLsNew = ((LeistungsPosition)projectNew.Positions[posEx.PosIndex]).Positionsluecken;
                            var posLsEx = posEx.Positionsluecken;
                            LogicLvmMerge.MergePosLueckenIntoNew(posEx, posLsNew, posLsEx, ae);
                            posEx.Positionsluecken = posLsNew;
                        }
                    }
                }
            }
            
            // A price is kept only if its position exists in the import, and is re-parented to the
            // existing position when that exists too. Prices for positions missing from the import
            // are dropped with an error.
            var posPreisNew = new PositionPreisCollection();
            foreach (var posPreis in bsOut.ProjectPreise)
            {
                // Validation runs for every price, including ones dropped just below.
                ValidateImportedPosPreis(dc, projectNew, posPreis, ip, ae);
                if (projectNew.Positions.Contains(posPreis.Parent.PosIndex))
                {
                    if (projectExisting.Positions.Contains(posPreis.Parent))
                    {
                        posPreis.Parent = projectExisting.Positions[posPreis.Parent.PosIndex];
                    }
                    posPreisNew.Add(posPreis);
                }
                else
                {
                    ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle,
                        ErrorType.Error, Properties.Resources.LogicProject_InsertBieterPositionNotExisitingPriceIgnored,
                        posPreis.Parent.PrintPrefix(false, "Z"));
                }
            }

            // Reports the number of prices actually kept, not the number read.
            ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Information,
                Properties.Resources.LogicProject_InsertBieterXPositionsImported, posPreisNew.Count);
            bsOut.ProjectPreise = posPreisNew;

            // Every position with a unit but no kept price gets a warning. Priced positions are
            // therefore expected to cover all unit-bearing positions.
            foreach (var pos in projectNew.Positions)
            {
                if (pos.Einheit.IsSet() && !posPreisNew.Contains(pos.PosIndex))
                {
                    ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning,
                        Properties.Resources.LogicProject_InsertBieterNoPriceExisitingForPosition);
                }
            }

            // Every discount is kept as a copy. Only those whose parent index exists in the
            // existing project are re-parented; overall discounts with a null parent stay
            // unparented.
            var nachlassNew = new NachlassCollection();
            foreach (var nachlass in bsOut.Discounts)
            {
                if (nachlass.Parent != null && projectExisting.Positions.Contains(nachlass.Parent.PosIndex))
                {
                    nachlass.Parent = projectExisting.Positions[nachlass.Parent.PosIndex];
                }
                
                nachlassNew.Add(new Nachlass(nachlass));
            }
            bsOut.Discounts = nachlassNew;

            // Control sums without a parent are always kept. Those whose parent position is
            // missing from the existing project are silently dropped, unlike prices.
            var spiegelNew = new KontrollpreisCollection();
            foreach (var spiegel in bsOut.Kontrollsummen)
            {
                if (spiegel.ParentPos == null || projectExisting.Positions.Contains(spiegel.ParentPos.PosIndex))
                {
                    var expp = new Kontrollpreis(spiegel);
                    if (spiegel.ParentPos != null)
                    {
                        expp.ParentPos = projectExisting.Positions[spiegel.ParentPos.PosIndex];
                    }
                    spiegelNew.Add(expp);
                }
            }
            bsOut.Kontrollsummen = spiegelNew;

            return bsOut;
        }

        /// <summary>
        /// Acts only when the project and the import each use exactly one Leistungsbuch and these
        /// are different instances. The import is then switched to the project's book and an error
        /// is logged naming both numbers.
        /// </summary>
        private static void HandlePossibleWrongLb(DataControl dc, LvProjectData projectImport, AvaError ae)
        {
            // Reads the LB from dc.Project, not from the projectExisting passed to the caller.
            if (dc.Project.Positions.GetUsedLBs().Count == 1 
                && projectImport.Positions.GetUsedLBs().Count == 1)
            {

                var lbImp = projectImport.Positions.GetUsedLBs().First();
                var lbPro = dc.Project.Positions.GetUsedLBs().First();
                if (!ReferenceEquals(lbImp, lbPro))
                {
                    LogicProject.ChangeLbInProjectAutoSolveConflicts(dc, projectImport, lbImp, lbPro, true, ae);
                    ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Error,
                        Properties.Resources.LogicProject_InsertBieterHandlePossibleWrongLb, lbImp.Nummer, lbPro.Nummer);
                }
            }
        }
        
        /// <summary>
        /// Clears the bidder's prices and rebuilds them from cost-estimate data. For each position
        /// with a unit, a local price by PosIndex takes precedence over a global price by
        /// TextIndex. The chosen entry's mid price for alternateIndex is rounded and stored.
        /// Positions without an entry get no price.
        /// </summary>
        public static void SetBieterFromPreistabelle(BieterClass bs, PositionCollection positions,
            SchaetzDatenPreisCollection preiseGlobal, SchaetzDatenPreisCollection preiseLocal, PreisIndex alternateIndex)
        {
            bs.FromKostenschaetzung = true;
            bs.ProjectPreise.Clear();
            foreach (var pos in positions)
            {
                if (pos.Einheit.IsSet())
                {
                    SchaetzDatenPreis priceEntry = null;
                    if (preiseLocal.Contains(pos.PosIndex))
                    {
                        priceEntry = preiseLocal[pos.PosIndex];
                    }
                    else if (preiseGlobal.Contains(pos.TextIndex))
                    {
                        priceEntry = preiseGlobal[pos.TextIndex];
                    }

                    if (priceEntry != null)
                    {
                        var preis = new PositionPreis(priceEntry.GetMittelPreis(alternateIndex), pos);
                        preis.Round();
                        bs.ProjectPreise.Add(preis);
                    }
                }
            }
        }

        /// <summary>
        /// Add all united details into one Positions. Alllows to import from GAEB with detail pos.
        /// Assign all Blg-Prices and Disc to UP. Complete DTR import for UP, even all 100% have to be in it.
        /// </summary>
        private static void SetProjectFromUnitedBieterInput(DataControl dc, LvProjectData projectImport,
            ImportParams ip, AvaError ae)
        {
            // The three collections collect the renumbered positions, prices and discounts, and
            // replace the import's data at the end.
            var posDlg = new PositionCollection();
            var preisDlg = new PositionPreisCollection();
            var discDlg = new NachlassCollection();
            // Maps each united position index to the project's detail positions that share it.
            var unitedPosDic = dc.Project.Positions.GetUnitedOgPosDictionary();

            var lbImp = projectImport.Positions.GetUsedLBs();
            var lbPro = dc.Project.Positions.GetUsedLBs();
            // Unlike HandlePossibleWrongLb, the books are compared by Nummer, and the replacement
            // is reported only as a Warning.
            if (lbImp.Count == 1 && lbPro.Count == 1 &&
                lbImp[0].Nummer != lbPro[0].Nummer)
            {
                LogicProject.ChangeLbInProjectAutoSolveConflicts(dc, projectImport, lbImp[0], lbPro[0], true, ae);
                ae.OnError(Properties.Resources.LogicProject_InsertBieterTitle, ErrorType.Warning,
                    Properties.Resources.LogicProject_ImportBieterLbWasReplaced, lbImp[0].Nummer, lbPro[0].Nummer);
            }

            foreach (var pos in projectImport.Positions)
            {
                // Sums the quantities of this position's detail positions for comparison with the
                // imported quantity.
                var sumImpCalc = new MengeClass();
                // An import position with no detail positions in the project yields an empty list.
                // It is then not added to posDlg and disappears from the import.
                var detPos = unitedPosDic.TryGetValue(pos.UnitedPosIndex, out PositionCollection posNmbrUp)
                    ? posNmbrUp
                    : new PositionCollection();
                foreach (var posDet in detPos)
                {
                    var posConv = pos.Copy();
                    // Each copy of the import position is given the detail position's number, so
                    // one united input becomes one position per detail.
                    posConv.ChangePosNumber(posConv, posDet);
                    // Skips a detail number already produced by an earlier import position, so the
                    // first one wins.
                    if (!posDlg.Contains(posConv))
                    {
                        posDlg.Add(posConv);
                    }

                    if (posDet.Einheit.IsSet())
                    {
                        // Only details in the current variant group add to the sum, matching how
                        // the import sum is taken from its own current variant group.
                        if (posDet.IsPosInCalcGroup(dc.Project.CurrentVariantengruppe))
                        {
                            sumImpCalc.MergeMenge(posDet.Menge, true);
                        }

                        // The united price is copied to every detail with a unit; an existing
                        // price for a detail is kept.
                        if (projectImport.LocalBieter.ProjectPreise.Contains(pos.PosIndex) &&
                            !preisDlg.Contains(posDet.PosIndex))
                        {
                            preisDlg.Add(new PositionPreis(projectImport.LocalBieter.ProjectPreise[pos.PosIndex],
                                posDet));
                        }

                        if (projectImport.LocalBieter.Discounts.Contains(pos.PosIndex) &&
                            !discDlg.Contains(posDet.PosIndex))
                        {
                            discDlg.Add(new Nachlass(projectImport.LocalBieter.Discounts[pos.PosIndex])
                                {Parent = posDet});
                        }
                    }
                }

                // Skipped for Eventualpositionen and for positions without details. Example:
                // import total 10, details 4 and 5 in the calc group give 9, so an error shows 10,
                // 9 and what happens to the amounts.
                if (detPos.Count != 0 && pos.Art != PosArt.Eventualposition
                                      && pos.GetSum(SettingsMengenRounding.DefaultCalcRounding, projectImport.CurrentVariantengruppe) != 
                                      sumImpCalc.GetSum(pos.Einheit, dc.Config.Mro))
                {
                    ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Error, Properties.Resources.LogicProject_InsertBieterMengeDifferentBetweenImportAndProject,
                        pos.GetSum(SettingsMengenRounding.DefaultCalcRounding, projectImport.CurrentVariantengruppe), sumImpCalc.GetSum(pos.Einheit, dc.Config.Mro), 
                        GetActionDescriptionOnDifference(ip));
                }
            }
            
            //Override Nachlass Gesamt
            foreach (var disc in projectImport.LocalBieter.Discounts.Where(n => n.Parent == null))
            {
                // The empty key holds the overall discount. The first overall discount is copied,
                // and any further ones are merged into it.
                if (!discDlg.Contains(""))
                {
                    discDlg.Add(new Nachlass(disc));
                }
                else
                {
                    discDlg[""].Merge(disc);
                }
            }

            // The import's positions, prices and discounts are replaced wholesale. Anything not
            // mapped to a project detail is lost.
            projectImport.Positions = posDlg;
            projectImport.LocalBieter.ProjectPreise = preisDlg;
            projectImport.LocalBieter.Discounts = discDlg;
        }

        /// <summary>
        /// Tells the user what the import does with differing amounts. Without insertion into the
        /// project they are ignored; with AddMengen they are appended; otherwise they replace the
        /// project's amounts.
        /// </summary>
        private static string GetActionDescriptionOnDifference(ImportParams ip)
        {
            if (!ip.InsertInProject)
            {
                return Properties.Resources.LogicProject_InsertDtrDtrAmountsIgnored;
            }
            if (ip.AddMengen)
            {
                return Properties.Resources.LogicProject_InsertDtrDtrAmountsAppended;
            }
            return Properties.Resources.LogicProject_InsertDtrDtrAmountsReplaceProjectAmounts;
        }
    }
}

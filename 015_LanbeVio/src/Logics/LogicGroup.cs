/*
 * Changes the two group levels, Hauptgruppe above Obergruppe, of the structure held in bea, and
 * keeps positions and the collections keyed by position index in step with those changes. Most
 * edits build an old and a new PositionsIndexClass, let the position collection rekey matching
 * positions through ChangePosIndex, and pass the returned map to
 * UpdateCollectionIndexesAfterIndexChange so dependent collections follow. Copy operations
 * duplicate positions first, then call CopyGroupContent, and copy Spiegel bidder prices only when
 * asked and bea is an LvProjectData. Static helpers copy or reindex per-position data of a
 * project, and OptimizeStructure removes a group level that has exactly one member, reporting the
 * outcome through AvaError.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.Logics
{
    public class LogicGroup
    {
        #region Members

        /// <summary>
        /// Every instance method reads and changes group lists and positions through this object;
        /// it is set once by the constructor.
        /// </summary>
        private ILvManagement bea;

        #endregion Members

        #region Constructor

        public LogicGroup(ILvManagement lgm)
        {
            bea = lgm;
        }

        #endregion Constructor


        /// <summary>
        /// Copies the Mb data, the local bidder's price, each Spiegel bidder's price and the
        /// project estimate of originPos to targetPos. Entries that do not exist for originPos are
        /// skipped. Each copied entry gets targetPos as its parent before it is added, so it
        /// belongs to the target and not the origin.
        /// </summary>
        public static void CopyLeistungspositionToNewGroup(LvProjectData project,
            Position originPos, Position targetPos, AvaError ae)
        {
            LogicMb.CopyMb(project, originPos, targetPos, ae);

            CopyBieterPreis(project.LocalBieter, originPos, targetPos);

            if (project.Spiegel != null)
            {
                foreach (BieterSpiegel bs in project.Spiegel.BieterDictionary.Values)
                {
                    CopyBieterPreis(bs, originPos, targetPos);
                }
            }

            if (project.ProjektSchaetzpreise.Contains(originPos.PosIndex))
            {
                // The estimate is cloned from the stored entry and only its parent position
                // changes.
                SchaetzDatenPreisProjekt schaet = new SchaetzDatenPreisProjekt(project.ProjektSchaetzpreise[originPos.PosIndex] as SchaetzDatenPreisProjekt);
                schaet.ParentPos = targetPos;
                project.ProjektSchaetzpreise.Add(schaet);
            }
        }

        /// <summary>
        /// Takes no positions. It reassembles the Mb data and then calls UpdateIndex on the
        /// project's positions, inserted elements, the local bidder's prices and discounts, each
        /// Spiegel bidder's prices and discounts, and the estimates. It therefore has to run after
        /// the positions' group assignment has already been changed.
        /// </summary>
        public static void MoveLeistungspositionToNewGroup(LvProjectData project, AvaError ae)
        {
            // A null Mb means there is nothing to reassemble.
            if (project.GetMb() != null)
            {
                project.GetMb().ReAssemble(ae);
            }

            project.Positions.UpdateIndex();
            project.InsertedElementCol.UpdateIndex();
            project.LocalBieter.ProjectPreise.UpdateIndex();
            project.LocalBieter.Discounts.UpdateIndex();
            if (project.Spiegel != null)
            {
                foreach (BieterSpiegel bs in project.Spiegel.BieterDictionary.Values)
                {
                    bs.ProjectPreise.UpdateIndex();
                    bs.Discounts.UpdateIndex();
                }
            }

            project.ProjektSchaetzpreise.UpdateIndex();
        }

        #region Copy Leistungsposition to New Group

        /// <summary>
        /// Does nothing when the bidder has no price for originPos. Otherwise it adds a Copy of
        /// that price re-parented to targetPos, and the original price stays in place.
        /// </summary>
        private static void CopyBieterPreis(BieterClass bieter, Position originPos, Position targetPos)
        {
            if (bieter.ProjectPreise.Contains(originPos.PosIndex))
            {
                PositionPreis pp = bieter.ProjectPreise[originPos.PosIndex].Copy();
                pp.Parent = targetPos;
                bieter.ProjectPreise.Add(pp);
            }
        }

        #endregion Copy Leistungsposition to New Group

        #region Obergruppe

        /// <summary>
        /// Only the first Obergruppe changes existing positions. When the count becomes 1 and
        /// positions exist, every position indexed without a Hauptgruppe or Obergruppe is rekeyed
        /// under newOg, and a position for newOg itself is created. Later Obergruppen are only
        /// added to the list.
        /// </summary>
        public void AddObergruppe(Obergruppe newOg, AvaError ae)
        {
            bea.Obergruppen.Add(newOg);

            if (bea.Obergruppen.Count == 1 && bea.Positions.Count > 0)
            {
                PositionsIndexClass oldIndexLv = new PositionsIndexClass(null, null, newOg.Leistungsbuch, "", "");
                PositionsIndexClass newIndexLv = new PositionsIndexClass(null, newOg, newOg.Leistungsbuch, "", "");

                PositionCollection posCol = bea.Positions;
                Dictionary<string, PositionsIndexClass> dictCol = posCol.ChangePosIndex(oldIndexLv, newIndexLv);
                bea.UpdateCollectionIndexesAfterIndexChange(oldIndexLv, newIndexLv, dictCol, ae);

                if (bea.Positions.Count > 0)
                {
                    // Creates the position entry that stands for the new Obergruppe itself, with
                    // no Hauptgruppe.
                    Position lp = bea.CreatePosition(null, newOg, newOg.Leistungsbuch);
                    bea.AddPosition(lp);
                }
            }
        }

        /// <summary>
        /// Only the positions in posCol whose Obergruppe is oldOg are rekeyed. The position found
        /// at oldOg's own index takes newOg's Bezeichnung as its Stichwort. The list swap from
        /// oldOg to newOg comes last, after rekeying.
        /// </summary>
        public void EditObergruppe(PositionCollection posCol, Obergruppe oldOg, Obergruppe newOg, AvaError ae)
        {
            PositionCollection subPlList = new PositionCollection(posCol.Where(lp => lp.Obergruppe == oldOg).ToList());

            PositionsIndexClass oldIndex = new PositionsIndexClass(oldOg.HauptgruppeParent, oldOg, oldOg.Leistungsbuch, "", "");
            PositionsIndexClass newIndex = new PositionsIndexClass(newOg.HauptgruppeParent, newOg, newOg.Leistungsbuch, "", "");

            if (subPlList.Contains(oldIndex.PosIndex))
            {
                subPlList[oldIndex.PosIndex].Stichwort = newOg.Bezeichnung;
            }

            Dictionary<string, PositionsIndexClass> dictCol = subPlList.ChangePosIndex(oldIndex, newIndex);
            bea.UpdateCollectionIndexesAfterIndexChange(oldIndex, newIndex, dictCol, ae);

            bea.Obergruppen.Remove(oldOg);
            bea.Obergruppen.Add(newOg);
        }

        /// <summary>
        /// Registers ogDest, adds a Copy of each position of ogSource re-pointed to ogDest and to
        /// ogDest's Hauptgruppe, and then lets CopyGroupContent carry over index-keyed data from
        /// the source index to the destination index.
        /// </summary>
        public void CopyObergruppe(Obergruppe ogSource, Obergruppe ogDest, AvaError ae,
            bool copySpiegelBieterPreise = false)
        {
            bea.Obergruppen.Add(ogDest);

            // The snapshot keeps the loop from enumerating the collection that AddPosition grows,
            // and from visiting the new copies.
            List<Position> lpOrdList = bea.Positions.ToList();
            foreach (Position lp in lpOrdList)
            {
                if (lp.Obergruppe == ogSource)
                {
                    Position nLp = lp.Copy();
                    nLp.Hauptgruppe = ogDest.HauptgruppeParent;
                    nLp.Obergruppe = ogDest;
                    bea.AddPosition(nLp);
                }
            }

            PositionsIndexClass oldIndex = new PositionsIndexClass(ogSource.HauptgruppeParent,
                ogSource, ogSource.Leistungsbuch, "", "");
            PositionsIndexClass newIndex = new PositionsIndexClass(ogDest.HauptgruppeParent,
                ogDest, ogDest.Leistungsbuch, "", "");
            bea.CopyGroupContent(oldIndex, newIndex, ae);

            // Spiegel prices exist only on LvProjectData. Because the flag defaults to false,
            // callers have to ask for them explicitly.
            if (copySpiegelBieterPreise 
                && bea is LvProjectData project
                && project.Spiegel != null)
            {
                LogicSpiegel.CopyBieterContent(project.Spiegel, bea.Positions, oldIndex, newIndex);
            }
        }

        /// <summary>
        /// Removes the group's own position by its full index, then drops oldOg from the list. The
        /// rekey that follows uses a null Hauptgruppe, so it matches positions indexed under oldOg
        /// without a Hauptgruppe and moves them to the Obergruppe-less index. This is the situation
        /// OptimizeStructure calls it in, when there are no Hauptgruppen.
        /// </summary>
        public void RemoveObergruppe(Obergruppe oldOg, AvaError ae)
        {
            PositionsIndexClass oldOgNo = new PositionsIndexClass(oldOg.HauptgruppeParent,
                oldOg, oldOg.Leistungsbuch, "", "");
            bea.RemovePosition(oldOgNo.PosIndex);
            bea.Obergruppen.Remove(oldOg);

            PositionsIndexClass oldIndex = new PositionsIndexClass(null, oldOg, oldOg.Leistungsbuch, "", "");
            PositionsIndexClass nPosIndex = new PositionsIndexClass(null, null, oldOg.Leistungsbuch, "", "");
            PositionCollection posCol = bea.Positions;
            Dictionary<string, PositionsIndexClass> dictCol = posCol.ChangePosIndex(oldIndex, nPosIndex);
            bea.UpdateCollectionIndexesAfterIndexChange(oldIndex, nPosIndex, dictCol, ae);
        }

        #endregion Obergruppe

        #region Hauptgruppe

        /// <summary>
        /// Only the first Hauptgruppe changes the structure. Every Obergruppe without a parent
        /// adopts newHg. If positions exist, each Obergruppe's positions are rekeyed from no
        /// Hauptgruppe to newHg, a position for newHg is created, and the Obergruppen are reindexed
        /// because their parents changed.
        /// </summary>
        public void AddHauptgruppe(Hauptgruppe newHg, AvaError ae)
        {
            bea.Hauptgruppen.Add(newHg);

            if (bea.Hauptgruppen.Count == 1)
            {
                foreach (Obergruppe og in bea.Obergruppen)
                {
                    if (og.HauptgruppeParent == null)
                    {
                        og.HauptgruppeParent = newHg;
                    }
                }

                if (bea.Positions.Count > 0)
                {
                    foreach (Obergruppe og in bea.Obergruppen)
                    {
                        PositionsIndexClass oldIndex = new PositionsIndexClass(null, og, og.Leistungsbuch, "", "");
                        PositionsIndexClass newIndex = new PositionsIndexClass(newHg, og, og.Leistungsbuch, "", "");

                        PositionCollection posCol = bea.Positions;
                        Dictionary<string, PositionsIndexClass> dictCol = posCol.ChangePosIndex(oldIndex, newIndex);
                        bea.UpdateCollectionIndexesAfterIndexChange(oldIndex, newIndex, dictCol, ae);
                    }

                    {
                        // Creates the Hauptgruppe's own position, with no Obergruppe or
                        // Leistungsbuch.
                        Position lp = bea.CreatePosition(newHg, null, null);
                        bea.AddPosition(lp);
                        bea.Obergruppen.UpdateIndex();
                    }
                }
            }
        }

        /// <summary>
        /// The filtered subset is used only to find the Hauptgruppe's own position and rename its
        /// Stichwort. The rekey runs on all positions, after child Obergruppen have been re-pointed
        /// to newHg. The list swap comes last.
        /// </summary>
        public void EditHauptgruppe(Hauptgruppe oldHg, Hauptgruppe newHg, AvaError ae)
        {
            PositionCollection subPlList = new PositionCollection(bea.Positions.Where(lp => lp.Hauptgruppe == oldHg).ToList());

            PositionsIndexClass oldIndex = new PositionsIndexClass(oldHg, null, null, "", "");
            PositionsIndexClass newIndex = new PositionsIndexClass(newHg, null, null, "", "");

            if (subPlList.Contains(oldIndex.PosIndex))
            {
                subPlList[oldIndex.PosIndex].Stichwort = newHg.Bezeichnung;
            }

            foreach (Obergruppe og in bea.Obergruppen)
            {
                if (og.HauptgruppeParent == oldHg)
                {
                    og.HauptgruppeParent = newHg;
                }
            }

            Dictionary<string, PositionsIndexClass> dictCol = bea.Positions.ChangePosIndex(oldIndex, newIndex);
            bea.UpdateCollectionIndexesAfterIndexChange(oldIndex, newIndex, dictCol, ae);

            bea.Hauptgruppen.Remove(oldHg);
            bea.Hauptgruppen.Add(newHg);
        }

        /// <summary>
        /// Obergruppen are cloned under hgDest before positions are copied, so that each copied
        /// position can find its destination Obergruppe by the same Nummer under hgDest. Positions
        /// directly under hgSource have no Obergruppe and keep a null one.
        /// </summary>
        public void CopyHauptgruppePositionen(Hauptgruppe hgSource, Hauptgruppe hgDest, AvaError ae, 
            bool copySpiegelBieterPreise = false)
        {
            List<Obergruppe> ogOrdList = bea.Obergruppen.ToList();
            foreach (Obergruppe og in ogOrdList)
            {
                if (og.HauptgruppeParent == hgSource)
                {
                    Obergruppe newOg = new Obergruppe(og);
                    newOg.HauptgruppeParent = hgDest;
                    bea.Obergruppen.Add(newOg);
                }
            }

            // hgDest is registered after its cloned Obergruppen and before the positions are
            // copied.
            bea.Hauptgruppen.Add(hgDest);

            List<Position> lpOrdList = bea.Positions.ToList();
            foreach (Position lp in lpOrdList)
            {
                if (lp.Hauptgruppe == hgSource)
                {
                    Position nLp = lp.Copy();
                    nLp.Hauptgruppe = hgDest;
                    // For example, a position in the Obergruppe with Nummer n under hgSource is
                    // attached to the clone with Nummer n under hgDest.
                    nLp.Obergruppe = lp.Obergruppe != null ?
                        bea.Obergruppen.GetObergruppeByNumber(lp.Obergruppe.Nummer, hgDest) : null;
                    bea.AddPosition(nLp);
                }
            }

            PositionsIndexClass oldIndex = new PositionsIndexClass(hgSource, null, null, "", "");
            PositionsIndexClass newIndex = new PositionsIndexClass(hgDest, null, null, "", "");
            bea.CopyGroupContent(oldIndex, newIndex, ae);

            if (copySpiegelBieterPreise
                && bea is LvProjectData project
                && project.Spiegel != null)
            {
                LogicSpiegel.CopyBieterContent(project.Spiegel, bea.Positions, oldIndex, newIndex);
            }
        }

        /// <summary>
        /// If other Hauptgruppen remain, the Obergruppen of oldHg are deleted. If oldHg is the last
        /// one, its Obergruppen are kept with a null parent, and
        /// UpdateObergruppenAfterRemovedHauptgruppe later finds them by that null parent. In both
        /// cases the Hauptgruppe's own position and then oldHg itself are removed.
        /// </summary>
        public void RemoveHauptgruppe(Hauptgruppe oldHg)
        {
            if (bea.Hauptgruppen.Count > 1)
            {
                DeleteAllObergruppenOfHauptgruppe(oldHg);
            }
            else
            {
                foreach (Obergruppe og in bea.Obergruppen)
                {
                    if (og.HauptgruppeParent == oldHg)
                    {
                        og.HauptgruppeParent = null;
                    }
                }
            }

            PositionsIndexClass oldHgNo = new PositionsIndexClass(oldHg, null, null, "", "");
            bea.RemovePosition(oldHgNo.PosIndex);
            bea.Hauptgruppen.Remove(oldHg);
        }

        /// <summary>
        /// Must run after RemoveHauptgruppe has cleared the parents. Each parentless Obergruppe's
        /// positions are rekeyed from oldHg to no Hauptgruppe, and the Obergruppen are then
        /// reindexed.
        /// </summary>
        public void UpdateObergruppenAfterRemovedHauptgruppe(Hauptgruppe oldHg, AvaError ae)
        {
            IEnumerable<Obergruppe> ogList = bea.Obergruppen.Where(og => og.HauptgruppeParent == null);

            foreach (Obergruppe og in ogList)
            {                
                PositionsIndexClass oldIndex = new PositionsIndexClass(oldHg, og, og.Leistungsbuch, "", "");
                PositionsIndexClass newIndex = new PositionsIndexClass(null, og, og.Leistungsbuch, "", "");
                Dictionary<string, PositionsIndexClass> dictCol = bea.Positions.ChangePosIndex(oldIndex, newIndex);
                bea.UpdateCollectionIndexesAfterIndexChange(oldIndex, newIndex, dictCol, ae);
            }

            bea.Obergruppen.UpdateIndex();
        }

        private void DeleteAllObergruppenOfHauptgruppe(Hauptgruppe oldHg)
        {
            // The query is materialized first so that removing from the list does not disturb the
            // enumeration over that same list.
            List<Obergruppe> ogOrdList = bea.Obergruppen.Where(og => og.HauptgruppeParent == oldHg).ToList();

            foreach (Obergruppe og in ogOrdList)
            {
                bea.Obergruppen.Remove(og);
            }
        }

        #endregion Hauptgruppe


        /// <summary>
        /// Removes one structure level when it has exactly one member. With one Hauptgruppe, it
        /// removes that Hauptgruppe and returns Hg. With no Hauptgruppe and one Obergruppe, it
        /// removes that Obergruppe and returns Og. Otherwise it reports an Error and returns None:
        /// for several Hauptgruppen, for several Obergruppen, or, when neither group level exists,
        /// for the Lg layer.
        /// </summary>
        public static PosTyp OptimizeStructure(ILvManagement lgm, AvaError ae)
        {
            int hgCount = lgm.Hauptgruppen.Count;
            int ogCount = lgm.Obergruppen.Count;
            if (hgCount == 1)
            {
                LogicGroup lGrp = new LogicGroup(lgm);
                Hauptgruppe hg = lgm.Hauptgruppen.First();
                // Because Hauptgruppen.Count is 1, RemoveHauptgruppe detaches rather than deletes
                // the Obergruppen. With one Hauptgruppe and three Obergruppen, all three stay,
                // lose their parent and are rekeyed by the next call.
                lGrp.RemoveHauptgruppe(hg);
                lGrp.UpdateObergruppenAfterRemovedHauptgruppe(hg, ae);

                // A successful removal is also reported through OnError, with
                // ErrorType.Information instead of Error.
                ae.OnError(string.Format(Resources.LogicGroup_StructureXLevel, VersionSpecific.HgShort),
                    ErrorType.Information, string.Format(Resources.LogicGroup_RemovedStructureLayerFromProject, VersionSpecific.HgPlural));
                return PosTyp.Hg;
            }
            else if (hgCount == 0 && ogCount == 1)
            {
                LogicGroup lGrp = new LogicGroup(lgm);
                Obergruppe og = lgm.Obergruppen.First();
                lGrp.RemoveObergruppe(og, ae);

                ae.OnError(string.Format(Resources.LogicGroup_StructureXLevel, VersionSpecific.OgShort),
                    ErrorType.Information, string.Format(Resources.LogicGroup_RemovedStructureLayerFromProject, VersionSpecific.OgPlural));
                return PosTyp.Og;
            }

            // This is reached only when no level was removed. More than one Hauptgruppe is checked
            // before more than one Obergruppe, so with both only the Hauptgruppe message is
            // raised.
            if (hgCount > 1)
            {
                ae.OnError(string.Format(Resources.LogicGroup_StructureXLevel, VersionSpecific.HgShort),
                    ErrorType.Error, string.Format(Resources.LogicGroup_MultipleStructuresAreExisting, VersionSpecific.HgPlural));
            }
            else if (ogCount > 1)
            {
                ae.OnError(string.Format(Resources.LogicGroup_StructureXLevel, VersionSpecific.OgShort),
                    ErrorType.Error, string.Format(Resources.LogicGroup_MultipleStructuresAreExisting, VersionSpecific.OgPlural));
            }
            else
            {
                ae.OnError(string.Format(Resources.LogicGroup_StructureXLevel, VersionSpecific.LgShort),
                    ErrorType.Error, string.Format(Resources.LogicGroup_LgLayerCanNotBeRemoved, VersionSpecific.LgPlural));
            }

            return PosTyp.None;
        }

    }
}

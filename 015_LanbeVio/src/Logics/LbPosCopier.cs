/*
 * Copies additional ("Zusatz") position texts from one Leistungsbuch into another in two calls
 * that share one Settings instance. Validate loads both books, creates a copy state for every
 * Zusatz text, checks each against the target (same structure, existing texts, parent groups,
 * validator rules), and removes texts already present. Run then inserts the texts still flagged
 * for copying into the target's text collection and group tree, stashes them, commits through Ptm
 * and returns a count. Validate must run before Run, because Run reads the collections Validate
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics.Validator;
using LanbeVio.Properties;
using Gliederung = LanbeVio.DataTypes.Project.Enums.Norm;
using PosHerkunft = LanbeVio.DataTypes.Pos.Enums.PosHerkunft;
using PosTyp = LanbeVio.DataTypes.Pos.Enums.PosTyp;

namespace LanbeVio.Logics
{
    public class LbPosCopier
    {
        /// <summary>
        /// Supplies the text manager used to load, stash and commit position texts.
        /// </summary>
        DataControl dc;
        /// <summary>
        /// Shared state between Validate and Run; the properties below read straight from it.
        /// </summary>
        Settings settings;
        public LbPosCopier(DataControl dc, Settings settings)
        {
            this.dc = dc;
            this.settings = settings;
        }

        public PosCopyStateCollection PosCopyStateCol => this.settings.PosCopyStateCol;
        public Leistungsbuch OriginLb => this.settings.OriginLb;
        public Leistungsbuch TargetLb => this.settings.TargetLb;

        /// <summary>
        /// Replaces LbTexteOrigin, LbTexteZPosToCopy, PosCopyStateCol and LbTexteTarget on every
        /// call, so earlier results are discarded.
        /// </summary>
        public void Validate(AvaError ae)
        {
            // calculate all zpositions
            ae.Report(20, string.Format(global::LanbeVio.Properties.Resources.LogicPos_LoadingZposFromLbX, this.settings.OriginLb.Nummer));
            this.settings.LbTexteOrigin = this.dc.Ptm.LoadFullLeistungsbuch(this.settings.OriginLb, ae);
            this.settings.LbTexteZPosToCopy = new PositionstextCollection(this.settings.LbTexteOrigin.Where(pos => pos.Herkunft == PosHerkunft.Zusatz).ToList());
            // insert all to list with copy = true
            this.settings.PosCopyStateCol = new PosCopyStateCollection();
            foreach (var pt in this.settings.LbTexteZPosToCopy)
            {
                this.settings.PosCopyStateCol.Add(new PosCopyState(pt, true));
            }

            ae.Report(20, Properties.Resources.LogicPos_CheckingAdditionalPosForCompatibility);

            // compare with targetlb
            this.settings.LbTexteTarget = this.dc.Ptm.LoadFullLeistungsbuch(this.settings.TargetLb, ae);
            ValidateCopyZusatzpositionFromLbToLb(ae);
        }

        /// <summary>
        /// Any exception thrown while copying is reported as fatal, and zero is returned instead of
        /// a count.
        /// </summary>
        public async Task<int> Run(AvaError ae)
        {
            const int countPositionsCopied = 0;
            try
            {
                return await this.SaveNewZusatzpositionen(ae);
            }
            catch (Exception e)
            {
                ae.OnError(Resources.LogicPos_CopyLbPos, ErrorType.Fatal, e.Message);
            }
            return countPositionsCopied;
        }

        /// <summary>
        /// With no state flagged Copy, an error is reported and nothing is written.
        /// </summary>
        private async Task<int> SaveNewZusatzpositionen(AvaError ae)
        {
            bool nothingToCopy = this.settings.PosCopyStateCol.All(x => !x.Copy);
            if (nothingToCopy)
            {
                ae.OnError("Stammpositionen kopieren", ErrorType.Error, "Keine Stamm-Z-Positionen zum Kopieren ausgewählt!");
                return 0;
            }

            // copy zpos
            CopyZusatzpositionFromLbToLb(ae);

            await this.dc.Ptm.CommitPositionstextChanges(ae);

            // After the commit, counts the selected states whose target text index is not found
            // among the stashed positions of the target book.
            return this.settings.PosCopyStateCol.Count(x => x.Copy && !this.dc.Ptm.GetPosFromStash(this.settings.TargetLb).Any(pt =>
                pt.TextIndex == new TextIndexClass(x.Pt) { Leistungsbuch = this.settings.TargetLb }.TextIndex));
        }

        /// <summary>
        /// The validator type depends on the target's norm: B2063 uses the vendor-specific rules,
        /// anything else the VOB-specific ones.
        /// </summary>
        private void ValidateCopyZusatzpositionFromLbToLb(AvaError ae)
        {
            var validator = Validator.Validator.InitializeValidator(this.dc, this.settings.TargetLb.BasedOnNorm == Gliederung.B2063 ? ValidatorType.VendorSpecific : ValidatorType.VobSpecific, ae);

            // check if structure is same in both lbs
            if (this.settings.TargetLb.Structure.Gliederung != this.settings.OriginLb.Structure.Gliederung)
            {
                ae.OnError(Properties.Resources.LogicPos_CopyAdditionalPos, ErrorType.Fatal, Properties.Resources.LogicPos_StructureOfLbsDiffersPosCantBeCopied);
                // Returns before any per-position check, so the copy states keep the values set in
                // Validate.
                return;
            }

            // loop over all zpositions
            foreach (var ptSource in this.settings.LbTexteZPosToCopy.ToList())
            {
                // create pt as targetlb pt
                var ptTarget = new Positionstext(ptSource) { Leistungsbuch = this.settings.TargetLb };
                // An existing text at the same index in the target is either conflicting (compare
                // result -1, marked not possible) or identical (marked already inserted); neither
                // reaches the parent or validator checks.
                if (this.settings.LbTexteTarget.Contains(ptTarget.TextIndex))
                {
                    // pt does exist
                    if (ptSource.IsPositionstextEqual(this.settings.LbTexteTarget[ptTarget.TextIndex]) == -1)
                    {
                        this.settings.PosCopyStateCol[ptSource.Index].Message = string.Format(Resources.LogicPos_PosAlreadyTakenInTargetLb);
                        this.settings.PosCopyStateCol[ptSource.Index].NotPossible = true;               
                        continue;
                    }

                    // pt does exist and is identical
                    this.settings.PosCopyStateCol[ptSource.Index].AlreadyInserted = true;
                    continue;
                }

                if (!this.settings.PosCopyStateCol.Contains(ptSource.Index))
                {
                    continue;
                }
                // check if parent positions are existing in target lb
                this.settings.PosCopyStateCol[ptSource.Index].Copy = CheckTargetParentPositions(ptSource, ptTarget);

                // check if pt is possible to insert
                var ebl = validator.CheckLbPosition(ptTarget);
                if (ebl.IsSuccessful)
                {
                    continue;
                }
                this.settings.PosCopyStateCol[ptSource.Index].Copy = false;
                this.settings.PosCopyStateCol[ptSource.Index].NotPossible = true;
                this.settings.PosCopyStateCol[ptSource.Index].Message += ebl.PrintErrors();
            }

            // Already-present states are removed after the loop, so indexing into PosCopyStateCol
            // inside the loop stays valid; their count is reported as information.
            var alreadyInserted = this.settings.PosCopyStateCol.Where(x => x.AlreadyInserted).ToList();
            foreach (var i in alreadyInserted)
            {
                this.settings.PosCopyStateCol.Remove(i);
            }

            if (alreadyInserted.Count != 0)
            {
                ae.OnError(Resources.LogicPos_CopyAdditionalPos, ErrorType.Information, Resources.LogicPos_XPosOfOriginLbAlreadyExistingInTargetLb, alreadyInserted.Count);
            }
        }

        /// <summary>
        /// Checks each parent level of the text from the top down. The comparisons rely on the
        /// order of PosTyp values, from Lg down through the Ulg levels to Folgeposition. Lg is
        /// checked for Ulg and deeper; each lower Ulg level is checked only if the origin structure
        /// defines it (non-empty item) and the text lies below it. The first failing level returns
        /// false.
        /// </summary>
        private bool CheckTargetParentPositions(Positionstext ptSource, Positionstext ptTarget)
        {
            // check if parents are in origin and target lb
            if (ptTarget.Typ == PosTyp.Lg)
            {
                return true;
            }
            if (ptTarget.Typ >= PosTyp.Ulg)
            {
                if (!CheckTargetGroupIsFitting(ptSource, ptTarget, PosTyp.Lg, VersionSpecific.Lg))
                {
                    return false;
                }
            }

            if (ptTarget.Typ > PosTyp.Ulg)
            {
                if (this.settings.OriginLb.Structure.GetItem(PosTyp.Ulg).Length > 0)
                {
                    if (!CheckTargetGroupIsFitting(ptSource, ptTarget, PosTyp.Ulg, VersionSpecific.Ulg))
                    {
                        return false;
                    }
                }
            }

            if (this.settings.OriginLb.Structure.GetItem(PosTyp.UUlg).Length > 0)
            {
                if (ptTarget.Typ > PosTyp.UUlg && !CheckTargetGroupIsFitting(ptSource, ptTarget, PosTyp.UUlg, VersionSpecific.Ulg2))
                {
                    return false;
                }
            }

            if (this.settings.OriginLb.Structure.GetItem(PosTyp.UuUlg).Length > 0)
            {
                if (ptTarget.Typ > PosTyp.UuUlg && !CheckTargetGroupIsFitting(ptSource, ptTarget, PosTyp.UuUlg, VersionSpecific.Ulg3))
                {
                    return false;
                }
            }

            if (this.settings.OriginLb.Structure.GetItem(PosTyp.UuuUlg).Length > 0)
            {
                if (ptTarget.Typ > PosTyp.UuuUlg && !CheckTargetGroupIsFitting(ptSource, ptTarget, PosTyp.UuuUlg, VersionSpecific.Ulg4))
                {
                    return false;
                }
            }

            // A Folgeposition needs its Grundposition either among the Zusatz texts or already in
            // the target. An undivided target Grundposition blocks it, while a differing long text
            // only sets a warning message and still returns true.
            if (ptTarget.Typ == PosTyp.Folgeposition)
            {
                if (this.settings.OriginLb.Structure.GetItem(PosTyp.Folgeposition).Length <= 0)
                {
                    return true;
                }
                var ptTargetGr = ptTarget.GetBaseIndex(PosTyp.Grundposition).TextIndex;
                var ptSourceGr = ptSource.GetBaseIndex(PosTyp.Grundposition).TextIndex;
                if (!this.settings.LbTexteZPosToCopy.Contains(ptSourceGr) && !this.settings.LbTexteTarget.Contains(ptTargetGr))
                {
                    this.settings.PosCopyStateCol[ptSource.Index].Message = String.Format(Properties.Resources.LogicPos_GrundPosNotExisting);
                    return false;
                }

                if (this.settings.LbTexteOrigin.Contains(ptSourceGr) && this.settings.LbTexteTarget.Contains(ptTargetGr))
                {
                    if (this.settings.LbTexteTarget[ptTargetGr].UngeteiltePosition)
                    {
                        this.settings.PosCopyStateCol[ptSource.Index].Message = String.Format(Properties.Resources.LogicPos_UngeteiltePosXPreventsInserting, this.settings.LbTexteTarget[ptTargetGr].PrintPosNumber());
                        this.settings.PosCopyStateCol[ptSource.Index].NotPossible = true;
                        return false;
                    }
                    if (!this.settings.LbTexteOrigin[ptSourceGr].IsLangtextEqual(this.settings.LbTexteTarget[ptTargetGr], 0, true))
                    {
                        this.settings.PosCopyStateCol[ptSource.Index].Message = String.Format(Properties.Resources.LogicPos_DetailTextForGrundPosXDiffersProofIfPosIsValid, this.settings.LbTexteTarget[ptTargetGr].PrintPosNumber());
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// A parent group passes if it is among the Zusatz texts or already exists in the target.
        /// If it exists in both books, their short texts must match; otherwise the message shows
        /// both short texts of alternative 0 and the check fails.
        /// </summary>
        private bool CheckTargetGroupIsFitting(Positionstext ptSource, Positionstext ptTarget, PosTyp pt, string ptString)
        {
            var ptTargetGr = ptTarget.GetBaseIndex(pt).TextIndex;
            var ptSourceGr = ptSource.GetBaseIndex(pt).TextIndex;

            if (!this.settings.LbTexteZPosToCopy.Contains(ptSourceGr) && !this.settings.LbTexteTarget.Contains(ptTargetGr))
            {
                this.settings.PosCopyStateCol[ptSource.Index].Message = String.Format(Properties.Resources.LogicPos_XForPosNotExisting, ptString);
                return false;
            }

            if (this.settings.LbTexteOrigin.Contains(ptSourceGr) && this.settings.LbTexteTarget.Contains(ptTargetGr) && !this.settings.LbTexteOrigin[ptSourceGr].IsKurztextEqual(this.settings.LbTexteTarget[ptTargetGr]))
            {
                string kurztextOrigin = this.settings.LbTexteOrigin[ptSourceGr].GetKurztext(0);
                string kurztextTarget = this.settings.LbTexteTarget[ptTargetGr].GetKurztext(0);
                this.settings.PosCopyStateCol[ptSource.Index].Message = String.Format(Properties.Resources.LogicPos_XForPosDiffers, ptString, kurztextOrigin, kurztextTarget);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each selected state: adds the target copy to the target texts, inserts it into the
        /// target's group tree for alternative 0 and each content alternative, stashes it, and
        /// reports the copy message plus any validation note.
        /// </summary>
        private void CopyZusatzpositionFromLbToLb(AvaError ae)
        {
            // loop over all zpositions
            foreach (var pt in this.settings.PosCopyStateCol.Where(c => c.Copy))
            {
                // create pt as targetlb pt
                var ptTarget = new Positionstext(pt.Pt) { Leistungsbuch = this.settings.TargetLb };
                this.settings.LbTexteTarget.Add(ptTarget);
                // copy alternatives
                foreach (var vpos in new List<int> { 0 }.Concat(ptTarget.GetContentAlternatives().GetKeys()).ToList())
                {
                    Leistungsbuch.InsertPosInLgGroupCollection(this.settings.TargetLb.MemberLgUlg, ptTarget, vpos);
                }
                this.dc.Ptm.AddPosToStash(ptTarget);

                ae.OnError(ptTarget.PrintPrefix(false, "Z"), ErrorType.Information, Resources.LogicPos_PosCopied + pt.Message);
            }
        }

        /// <summary>
        /// Holds the two books and what Validate loads from them; everything except the books stays
        /// null until Validate runs.
        /// </summary>
        public class Settings
        {
            public Leistungsbuch OriginLb;
            public Leistungsbuch TargetLb;
            /// <summary>
            /// Only the origin texts whose Herkunft is Zusatz; parent checks also accept groups
            /// found here.
            /// </summary>
            public PositionstextCollection LbTexteZPosToCopy;
            public PositionstextCollection LbTexteOrigin;
            public PositionstextCollection LbTexteTarget;
            public PosCopyStateCollection PosCopyStateCol;

            public Settings(Leistungsbuch originLb, Leistungsbuch targetLb)
            {
                this.OriginLb = originLb;
                this.TargetLb = targetLb;
            }
        }

        /// <summary>
        /// Copy decision and outcome for one Zusatz text, indexed by that text's Index.
        /// </summary>
        public class PosCopyState : IAvaCollectionItem
        {
            public Positionstext Pt;
            public bool Copy;
            public bool NotPossible;
            public bool AlreadyInserted;
            public string Message;

            public PosCopyState(Positionstext pt, bool copy)
            {
                this.Pt = pt;
                this.Copy = copy;
            }
            
            public string Index => this.Pt.Index;

            /// <summary>
            /// Compares Pt by reference, plus Copy and Message; NotPossible and AlreadyInserted do
            /// not take part.
            /// </summary>
            public bool IsEqual(IAvaCollectionItem item)
            {
                if (!(item is PosCopyState pc))
                {
                    return false;
                }
                return ReferenceEquals(this.Pt, pc.Pt) && (this.Copy == pc.Copy) && (this.Message == pc.Message);
            }
        }

        public class PosCopyStateCollection : AvaCollection<PosCopyState>
        {
            public PosCopyStateCollection() : base(true)
            {
            }

            protected override AvaCollection<PosCopyState> GetCollectionConstructor()
            {
                return new PosCopyStateCollection();
            }

            /// <summary>
            /// Returns the same instance, so a copy of the collection shares its state objects with
            /// the original.
            /// </summary>
            protected override PosCopyState Copy(PosCopyState item)
            {
                return item;
            }
        }
    }
}

/*
 * Merges a newly imported LV project or bidder offer into an existing one, writing into the
 * existing objects and reporting every conflict through the shared AvaError. The bidder path
 * (first constructor, then MergeBieter) copies prices, discounts, gap texts, control sums and
 * import errors from the new bidder into the existing bidder. The project path (second
 * constructor, CheckProjectMergePossibility, then MergeProjects) merges groups, additional texts,
 * positions, quantity calculations and estimated prices in a fixed order, because each later step
 * relies on objects placed by an earlier one. In Check mode the project steps only compare and
 * report; the existing data is written only in Merge mode.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using LanbeVio.Config;

namespace LanbeVio.Logics;

public class LogicLvmMerge
{
    /// <summary>
    /// Check runs the comparisons and reports through _ae without adding to or overwriting the
    /// existing project; Merge additionally writes the imported data into it.
    /// </summary>
    public enum Mode
    {
        Check,
        Merge
    }

    /// <summary>
    /// Set by the public MergeProjects and read by MergePositionen and both MergePosition
    /// overloads, so the project merge needs it; the bidder merge never reads it.
    /// </summary>
    public MergeParams Mp;
    private readonly AvaError _ae;
    private readonly ProjectConfig _prjConfig;

    /// <summary>
    /// Source of the merge; its groups, texts and positions may be re-pointed and moved into
    /// _lvmExisting, so it should not be reused afterwards.
    /// </summary>
    private readonly ILvManagement _lvmNew;
    /// <summary>
    /// Target of the merge; every change made in Merge mode lands here.
    /// </summary>
    private readonly ILvManagement _lvmExisting;

    /// <summary>
    /// Nullable because the project constructor never sets the bidder fields; MergeBieter checks
    /// them before use.
    /// </summary>
    private readonly BieterClass? _bieterExisting;
    private readonly BieterClass? _bieterNew;

    /// <summary>
    /// Stored by MergeProjects(Mode) before the sub-steps run, since each of them decides between
    /// checking and writing by reading it.
    /// </summary>
    private Mode _mode;

    /// <summary>
    /// Bidder merge setup; Mp and _mode stay unset because MergeBieter does not use them.
    /// </summary>
    public LogicLvmMerge(AvaError ae, ProjectConfig prjConfig, LvProjectData lvmOriginal, LvProjectData lvmNew,
        BieterClass bieterExisting, BieterClass bieterNew)
    {
        _ae = ae;
        _prjConfig = prjConfig;
        _bieterExisting = bieterExisting;
        _bieterNew = bieterNew;
        _lvmExisting = lvmOriginal;
        _lvmNew = lvmNew;
    }

    /// <summary>
    /// All three inputs must be present, otherwise one fatal error is reported and nothing is
    /// merged. MergeDtrImportErrors runs last, so it copies whatever _ae.ErrorList holds after the
    /// preceding steps.
    /// </summary>
    public void MergeBieter()
    {
        if (_bieterExisting == null || _bieterNew == null || _lvmExisting == null)
        {
            _ae.OnError(Resources.LogicProjectMerge_TendererMerge, ErrorType.Fatal, Resources.LogicProjectMerge_NeededDataNotInitialized);
            return;
        }

        MergePreise();
        MergeNachlaesse();
        MergeBieterLuecken();
        MergeKontrollsummen();
        MergeDtrImportErrors();
    }

    private void MergeDtrImportErrors()
    {
        // Import errors can only be stored on a BieterSpiegel; for other bidder types this step
        // does nothing.
        if (_bieterExisting is not BieterSpiegel bsExisting) return;

        foreach (var error in _ae.ErrorList)
        {
            // Every entry is appended as it is, without checking for entries already present from
            // an earlier merge.
            bsExisting.DtrImportErrors.Add(error);
        }
    }

    /// <summary>
    /// Adds each control sum of the new bidder that Contains does not already find in the existing
    /// one, so repeated merges do not duplicate entries.
    /// </summary>
    private void MergeKontrollsummen()
    {
        foreach (var kontroll in _bieterNew!.Kontrollsummen)
        {
            if (_bieterExisting!.Kontrollsummen.Contains(kontroll)) continue;
            _bieterExisting!.Kontrollsummen.Add(kontroll);
        }
    }

    private void MergeBieterLuecken()
    {
        // The existing positions are snapshotted into a collection; it is the lookup set in the
        // BieterSpiegel branch and the iteration source in the other one.
        var originalPc = new PositionCollection(_lvmExisting!.Positions.ToList());

        // When both bidders are BieterSpiegel, gaps are kept in their LueckenDictionary per
        // position; otherwise gaps live on the positions of the existing LV themselves.
        if (_bieterNew is BieterSpiegel bsOut && _bieterExisting is BieterSpiegel bsTarget)
        {
            foreach (var position in bsOut.LueckenDictionary.GetPositionsList(originalPc))
            {
                if (position is not LeistungsPosition lpOut) continue;
                var lueckenOut = bsOut.LueckenDictionary.GetLueckenForPosition(position);
                var lueckenTarget = bsTarget.LueckenDictionary.GetLueckenForPosition(position);
                // MergePosLueckenIntoNew fills blanks of the new list from the target list, and
                // the resulting new list then replaces the target entry.
                MergePosLueckenIntoNew(lpOut, lueckenOut, lueckenTarget, _ae);
                bsTarget.LueckenDictionary.StoreLueckenForPosition(lpOut, lueckenOut);
            }
        }
        else
        {
            foreach (var position in originalPc)
            {
                if (position is not LeistungsPosition { } lpOut) continue;
                // Only positions that offer bidder gaps and also exist in the new LV under the
                // same PosIndex are merged.
                if (!lpOut.ArePosLueckenAvailable(Positionsluecke.Access.Bieterluecken)) continue;
                if (!_lvmNew.Positions.Contains(position.PosIndex)) continue;
                // The position found under the same PosIndex in the new LV is cast to
                // LeistungsPosition to reach its gap list.
                var lueckenNew = ((LeistungsPosition)_lvmNew.Positions[position.PosIndex]).Positionsluecken;
                var lueckenExisting = lpOut.Positionsluecken;
                MergePosLueckenIntoNew(lpOut, lueckenNew, lueckenExisting, _ae);
                // The existing position takes over the new list object after blanks in it were
                // filled from its old list.
                lpOut.Positionsluecken = lueckenNew;
            }
        }

    }

    /// <summary>
    /// Edits lueckenNew in place, index by index, and keeps the new text wherever both sides hold
    /// text. Example: existing ["A","B",""] and new ["","C","D"] yields new ["A","C","D"] with one
    /// warning for gap 2 (index + 1) showing old "B" and new "C".
    /// </summary>
    public static void MergePosLueckenIntoNew(LeistungsPosition lp, PositionslueckenList lueckenNew, PositionslueckenList lueckenExisting, AvaError ae)
    {
        // With no existing gaps there is nothing to preserve, so the new list stays exactly as
        // imported.
        if (lueckenExisting.Count < 1) return; // nothing to do

        // Gaps are matched only by position in the list, so differing counts cannot be paired; a
        // warning is raised and the new list is kept unchanged.
        if (lueckenNew.Count != lueckenExisting.Count)
        {
            ae.OnErrorXml(lp.PrintPrefix(), ErrorType.Warning, Properties.Resources.LogicProjectMerge_NumberOfLueckenDiffers);
            return;
        }

        for (var index = 0; index < lueckenNew.Count; index++)
        {
            if (lueckenNew[index].IsEqual(lueckenExisting[index])) continue;

            // An empty new gap gets a copy of the existing text, so a blank import never erases
            // text that was already entered.
            if (lueckenNew[index].IsEmpty() && !lueckenExisting[index].IsEmpty())
            {
                lueckenNew[index] = new Positionsluecke(lueckenExisting[index]);
            }
            else if (!lueckenExisting[index].IsEmpty())
            {
                ae.OnErrorXml(lp.PrintPrefix(), ErrorType.Warning,
                    Properties.Resources.LogicProjectMerge_LueckeXDiffersWillBeOverwrittenOldYNewZ,
                    index + 1, lueckenExisting[index].Text, lueckenNew[index].Text);
            }
        }
    }

    /// <summary>
    /// Discounts are matched by Index; a differing existing discount is reported and then replaced
    /// by the new object, and missing ones are added.
    /// </summary>
    private void MergeNachlaesse()
    {
        foreach (var outNl in _bieterNew!.Discounts)
        {
            // Discounts without entries are skipped, so they never replace or clear an existing
            // discount.
            if (outNl.Entries.Count == 0) continue;
            var nlTarget = _bieterExisting!.Discounts.Contains(outNl.Index)
                ? _bieterExisting.Discounts[outNl.Index] : null;

            if (nlTarget != null && !nlTarget.IsEqual(outNl))
                _ae.OnError(TextIndexClass.PrintPrefix(GetNlNumberString(outNl)),
                    ErrorType.Warning, Properties.Resources.LogicProjectMerge_ExistingDiscountXOverwrittenWithY,
                    nlTarget.PrintNachlass(_prjConfig, false), outNl.PrintNachlass(_prjConfig, false));
            _bieterExisting!.Discounts[outNl.Index] = outNl;
        }
    }

    /// <summary>
    /// Builds the label for discount messages: the total-discount text when the discount has no
    /// parent, otherwise the position-discount text followed by the parent's printed position
    /// number.
    /// </summary>
    private static string GetNlNumberString(Nachlass nl)
    {
        return nl.Parent == null
            ? Properties.Resources.LogicProjectMerge_TotalDiscount
            : Properties.Resources.LogicProjectMerge_DiscountPos + nl.Parent.PrintPosNumber(false, "Z", false);
    }

    /// <summary>
    /// Prices are matched by the PosIndex of their parent position; a differing existing price is
    /// reported with its old total formatted by nfp, then replaced.
    /// </summary>
    private void MergePreise()
    {
        var nfp = Globals.NfpPreise;
        foreach (var posPreis in _bieterNew!.ProjectPreise)
        {
            // A total of 0 is skipped, so a position without a price in the offer never clears an
            // existing price.
            if (posPreis.Gesamtpreis == 0)
                continue; // Ignore OZPs (should not be there, also in other parts of AVA), so only update if there's a price
            var posPreisAlt = _bieterExisting!.ProjectPreise.Contains(posPreis.Parent.PosIndex)
                ? _bieterExisting.ProjectPreise[posPreis.Parent.PosIndex]
                : null;

            if (posPreisAlt != null && !posPreisAlt.IsEqual(posPreis))
                _ae.OnError(posPreis.Parent!.PrintPrefix(),
                    ErrorType.Warning, Properties.Resources.LogicProjectMerge_ExistingPriceXOverwrittenWithY,
                    posPreisAlt.GetGesamtpreisString(nfp), posPreis.GetGesamtpreis());
            _bieterExisting!.ProjectPreise[posPreis.Parent.PosIndex] = posPreis;
        }
    }

    #region Project

    /// <summary>
    /// Project merge setup; the bidder fields and _prjConfig stay unset, and Mp is supplied later
    /// through MergeProjects.
    /// </summary>
    public LogicLvmMerge(AvaError ae, ILvManagement lvmExisting, ILvManagement lvmNew)
    {
        _ae = ae;
        _lvmExisting = lvmExisting;
        _lvmNew = lvmNew;
    }

    /// <summary>
    /// Static pre-check meant to run before MergeProjects; it reports problems into ae and returns
    /// ae.IsSuccessful(true), so errors already held in ae also count towards the result.
    /// </summary>
    public static bool CheckProjectMergePossibility(ILvManagement lvmExisting, ILvManagement lvmNew, AvaError ae)
    {
        if (lvmExisting == null || lvmNew == null)
        {
            ae.OnError(Resources.LogicProjectMerge_LoadProject, ErrorType.Fatal,
                Resources.LogicProjectMerge_ProjectNotInitialized);
            return false;
        }

        // An empty project to insert is fatal; the result is still read from ae, which now holds
        // that fatal error.
        if (lvmNew.Positions.Count == 0)
        {
            ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Fatal,
                Resources.LogicProjectMerge_ProjectToBeInsertedEmpty);
            return ae.IsSuccessful(true);
        }

        // An empty existing project accepts any structure, so the structural checks are skipped.
        if (lvmExisting.Positions.Count == 0)
            return ae.IsSuccessful(true);

        // Relational operators bind tighter than !=, so this compares (existing has Hauptgruppen)
        // with (new has Hauptgruppen): both projects must have them or neither. Only the first
        // structural mismatch in this else-if chain is reported.
        if (lvmExisting.Hauptgruppen.Count > 0 != lvmNew.Hauptgruppen.Count > 0)
            ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Fatal,
                Resources.LogicProjectMerge_OneProjectHasXOtherNot, VersionSpecific.HgPlural);
        else if (lvmExisting.Obergruppen.Count > 0 != lvmNew.Obergruppen.Count > 0)
            ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Fatal,
                Resources.LogicProjectMerge_OneProjectHasXOtherNot, VersionSpecific.OgPlural);
        else if (lvmNew.Obergruppen.Count == 0 && lvmNew.Hauptgruppen.Count == 0 &&
                 lvmNew.Positions.First().Leistungsbuch.Nummer != lvmExisting.Positions.First().Leistungsbuch.Nummer)
            ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Fatal,
                Resources.LogicProjectMerge_ProjectsHaveDifferentLb);

        return ae.IsSuccessful(true);
    }

    /// <summary>
    /// Public entry of the project merge; Mp is stored first because later steps read it, and
    /// missing LVs end the call with one fatal error.
    /// </summary>
    public void MergeProjects(MergeParams mp, Mode m = Mode.Merge)
    {
        Mp = mp;
        if (_lvmExisting == null || _lvmNew == null)
        {
            _ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Fatal,
                Resources.LogicProjectMerge_ProjectNotInitialized);
            return;
        }

        MergeProjects(m);
    }

    private void MergeProjects(Mode mode)
    {
        _mode = mode;
        // A Merge call returns without any change when _ae.IsSuccessful() is false, for example
        // when errors were already reported into it before this call.
        if (mode == Mode.Merge && !_ae.IsSuccessful())
            return;

        // An existing project without positions keeps no group structure: its groups are removed
        // (with a warning for each kind present) so that the imported groups are added unchanged.
        if (mode == Mode.Merge && _lvmExisting.Positions.Count == 0)
        {
            if (_lvmExisting.Obergruppen.Count > 0)
                _ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Warning,
                    Resources.LogicProjectMerge_EmptyXRemovedFromExistingProject, VersionSpecific.OgPlural);
            if (_lvmExisting.Hauptgruppen.Count > 0)
                _ae.OnError(Resources.LogicProjectMerge_ProjectMerge, ErrorType.Warning,
                    Resources.LogicProjectMerge_EmptyXRemovedFromExistingProject, VersionSpecific.HgPlural);
            _lvmExisting.Obergruppen.Clear();
            _lvmExisting.Hauptgruppen.Clear();
        }


        // Order matters: Obergruppen are re-pointed to Hauptgruppen added just before,
        // MergeZusatztexte remaps ContentId on the new positions before they are inserted, and
        // MergePositionen re-points positions to the merged groups.
        MergeHauptgruppen();
        MergeObergruppen();
        MergeZusatztexte();
        MergePositionen();

        // The collections are re-indexed only after Merge, because a Check never adds to them.
        if (_mode == Mode.Merge)
        {
            _lvmExisting.Hauptgruppen.UpdateIndex();
            _lvmExisting.Obergruppen.UpdateIndex();
            _lvmExisting.Zusatzpositionen.UpdateIndex();
            _lvmExisting.Positions.UpdateIndex();
            _lvmExisting.LocalLBs.UpdateIndex();
        }

        // Quantity calculations and estimated prices exist only on LvProjectData, so other
        // ILvManagement types end here.
        if (_lvmExisting is not LvProjectData lvd) return;
        MergeMengenberechnung(lvd);
        MergeSchaetzpreise(lvd);
    }

    /// <summary>
    /// Hauptgruppen are matched by Nummer; a match is only checked, while an unmatched group is
    /// added as the imported instance itself in Merge mode.
    /// </summary>
    private void MergeHauptgruppen()
    {
        foreach (var hgImp in _lvmNew.Hauptgruppen)
        {
            // In Check mode against an empty project every group counts as new, matching the Merge
            // path where the existing groups were cleared beforehand.
            var hgExisting = _lvmExisting!.Positions.Count == 0 && _mode == Mode.Check
                ? null
                : _lvmExisting.Hauptgruppen.FirstOrDefault(hg => hg.Nummer == hgImp.Nummer);
            if (hgExisting != null) CheckHauptgruppenMergeable(hgExisting, hgImp);
            else if (_mode == Mode.Merge) _lvmExisting.Hauptgruppen.Add(hgImp);
        }
    }

    /// <summary>
    /// An Obergruppe matches when the Nummer is the same and both have no parent Hauptgruppe or
    /// parents with equal numbers; a match is checked for a conflicting Leistungsbuch.
    /// </summary>
    private void MergeObergruppen()
    {
        foreach (var ogImp in _lvmNew.Obergruppen)
        {
            var ogExisting = _lvmExisting.Positions.Count == 0 && _mode == Mode.Check
                ? null
                : _lvmExisting.Obergruppen.FirstOrDefault(og => og.Nummer == ogImp.Nummer &&
                                                                ((ogImp.HauptgruppeParent == null &&
                                                                  og.HauptgruppeParent == null) ||
                                                                 (ogImp.HauptgruppeParent != null &&
                                                                  ogImp.HauptgruppeParent.Nummer ==
                                                                  og.HauptgruppeParent.Nummer)));
            if (ogExisting != null) CheckObergruppenMergeable(ogExisting, ogImp);
            else if (_mode == Mode.Merge)
            {
                // The new Obergruppe is re-pointed to the existing Hauptgruppe with the same
                // number, which MergeHauptgruppen already matched or added.
                if (ogImp.HauptgruppeParent != null)
                    ogImp.HauptgruppeParent =
                        _lvmExisting.Hauptgruppen.GetHauptgruppeByNumber(ogImp.HauptgruppeParent.Nummer);
                _lvmExisting.Obergruppen.Add(ogImp);
                // A local Leistungsbuch used by the added Obergruppe is registered once per Index
                // in the existing project.
                if (ogImp.Leistungsbuch.IsLocalLb() && !_lvmExisting.LocalLBs.Contains(ogImp.Leistungsbuch.Index))
                    _lvmExisting.LocalLBs.Add(ogImp.Leistungsbuch);
            }
        }

        if (_mode == Mode.Merge) _lvmExisting.Obergruppen.UpdateIndex();
    }

    /// <summary>
    /// Each imported position takes one of three paths: merge into a united group, merge into the
    /// position with the same PosIndex, or, in Merge mode only, insertion as a new position.
    /// </summary>
    private void MergePositionen()
    {
        var unitedPosDictExi = _lvmExisting.Positions.GetUnitedOgPosDictionary();
        foreach (var posImp in _lvmNew.Positions)
        {
            // With united import for the position's Hauptgruppe, the units are checked against the
            // first position of the matching group and the quantity is merged over the whole
            // group; without such a group the position is handled as new.
            if (Mp.GetUnitedImport(posImp.Hauptgruppe) && unitedPosDictExi.TryGetValue(posImp.UnitedPosIndex, out var v))
            {
                var ppd = v.First();
                CheckPositionsAreMergeable(ppd, posImp);
                if (_mode == Mode.Merge)
                    MergePosition(unitedPosDictExi[posImp.UnitedPosIndex], posImp);
            }
            else if (!Mp.GetUnitedImport(posImp.Hauptgruppe) && _lvmExisting.Positions.Contains(posImp.PosIndex))
            {
                var pos = _lvmExisting.Positions[posImp.PosIndex];
                CheckPositionsAreMergeable(pos, posImp);
                if (_mode == Mode.Merge) MergePosition(pos, posImp);
            }
            else if (_mode == Mode.Merge)
            {
                if (posImp is LeistungsPosition lpImp)
                {
                    if (_lvmExisting is LvProjectData lvdExi)
                    {
                        // A new position keeps its Zuordnungszeichen: if the existing project
                        // lacks that sign, the definition is taken from the new project, or
                        // created with an empty description when the new project lacks it too.
                        if (_lvmNew is LvProjectData lvdNew &&
                            !string.IsNullOrEmpty(lpImp.Zuordnungszeichen) &&
                            lvdExi.Zuordnungszeichen.All(zz => zz.Zeichen != lpImp.Zuordnungszeichen))
                        {
                            var zz = lvdNew.Zuordnungszeichen.FirstOrDefault(zz => zz.Zeichen == lpImp.Zuordnungszeichen)
                                     ?? new ZuordnungsZeichen(lpImp.Zuordnungszeichen, "");
                            lvdExi.Zuordnungszeichen.Add(zz);
                        }
                    }
                }

                // The position is re-pointed to the existing Hauptgruppe with the same number,
                // falling back to the first existing Hauptgruppe when none matches.
                if (posImp.Hauptgruppe != null)
                    posImp.Hauptgruppe =
                        _lvmExisting.Hauptgruppen.FirstOrDefault(hg => hg.Nummer == posImp.Hauptgruppe.Nummer) ??
                        _lvmExisting.Hauptgruppen.FirstOrDefault();
                // The Obergruppe is looked up under the Hauptgruppe chosen just above, first by
                // number, then as the first Obergruppe under that Hauptgruppe.
                if (posImp.Obergruppe != null)
                    posImp.Obergruppe =
                        _lvmExisting.Obergruppen.FirstOrDefault(og => og.HauptgruppeParent == posImp.Hauptgruppe && og.Nummer == posImp.Obergruppe.Nummer) ??
                        _lvmExisting.Obergruppen.FirstOrDefault(og => og.HauptgruppeParent == posImp.Hauptgruppe);

                _lvmExisting.Positions[posImp.PosIndex] = posImp;
                // When bidders are imported, every position added this way is reported, since it
                // comes from the offer rather than from the existing project.
                if (Mp.GetImportBieter())
                    _ae.OnError(posImp.PrintPrefix(), ErrorType.Warning,
                        Properties.Resources.LogicProjectMerge_PosFromAngebotAddedToProject);
            }
        }
    }

    /// <summary>
    /// Additional texts are matched by TextIndex; for a match, every imported content (the main one
    /// first, then the alternatives) is reused when an equal content exists, otherwise added as a
    /// new alternative.
    /// </summary>
    private void MergeZusatztexte()
    {
        foreach (var ptImp in _lvmNew.Zusatzpositionen)
        {
            if (_lvmExisting.Zusatzpositionen.Contains(ptImp.TextIndex))
            {
                var ptOrg = _lvmExisting.Zusatzpositionen[ptImp.TextIndex];
                CheckPositionTextsAreTheSame(ptOrg, ptImp);

                if (_mode != Mode.Merge) continue;
                // The existing text is copied before alternatives are added, and the copy then
                // replaces the stored entry.
                var ptDst = new Positionstext(ptOrg);
                var alternativesMapping = new Dictionary<int, int>();
                foreach (var content in ptImp.GetContentAlternatives().Prepend(ptImp.GetContentObject()))
                {
                    var existingContent = ptDst
                        .GetContentAlternatives().Prepend(ptDst.GetContentObject())
                        .FirstOrDefault(existing => existing.IsEqual(content, new IRefItem(ptOrg), false, false));

                    // Maps each imported content Id to the Id it has in the merged text, either
                    // the equal existing content or the newly added alternative.
                    alternativesMapping[content.Id] =
                        existingContent?.Id ?? ptDst.AddAlternativeText(new PositionstextContent(content));
                }
                _lvmExisting.Zusatzpositionen[ptOrg.TextIndex] = ptDst;
                // The new positions that use this text still hold Ids from the imported text, so
                // they are remapped here before MergePositionen moves them into the existing
                // project.
                foreach (var position in _lvmNew.Positions.Where(x => x.TextIndex == ptImp.TextIndex))
                {
                    if (alternativesMapping.TryGetValue(position.ContentId, out var mappedId))
                        position.ContentId = mappedId;
                }
            }
            else if (_mode == Mode.Merge)
            {
                // An unmatched text is stored as a copy of the imported one.
                _lvmExisting.Zusatzpositionen.Add(new Positionstext(ptImp));
            }
        }
    }

    /// <summary>
    /// Merges the quantity calculation groups by key; a group missing in the existing project is
    /// moved over whole, while lines of a group present on both sides are renumbered and appended.
    /// </summary>
    private void MergeMengenberechnung(LvProjectData projectExisting)
    {
        if (_mode != Mode.Merge) return; //only needed for merge, not for check
        if (_lvmNew is not LvProjectData lvdNew || lvdNew.MbCol == null) return; //no Mb in new LV available
        // A missing calculation in the existing project is initialised first; if it is still
        // missing the merge is dropped.
        if (projectExisting.MbCol == null)
        {
            projectExisting.InitMengenberechnung();

            if (projectExisting.MbCol == null)
                return;
        }
        foreach (var kvZ in lvdNew.MbCol)
        {
            if (!projectExisting.MbCol.TryGetValue(kvZ.Key, out var existingMb))
            {
                // Lines of a newly added group are re-pointed to existing positions before the
                // whole list is stored under its key.
                foreach (var zeile in kvZ.Value)
                {
                    RedirectPosRef(zeile, projectExisting);
                }
                projectExisting.MbCol.Add(kvZ.Key, kvZ.Value);
            }
            else  // Gruppe existiert schon
            {
                //  Hilfsberechnungen am Anfang der Mb einfüg
                var hilfsCount = LogicMb.InsertHilfsberechnungFromOtherMb(kvZ.Value, existingMb, false);
                var lineOffset = existingMb.GetLastMbLine() + hilfsCount;
                var count = 0;

                //  alle Zeilen durchgehen... die vorher eingefügten Hilfsberechnungen überspringen
                foreach (var zeile in kvZ.Value)
                {
                    // The first hilfsCount lines of the imported group are the helper calculations that
                    // were already inserted, so they are skipped here to avoid adding them twice.
                    if (count < hilfsCount) { count++; continue; }

                    //  Zeilennummern der eingefügten Zeilen an das zu importierende Format anpassen
                    zeile.LineNumber += lineOffset;

                    //  Positionsvaribalen der Positionszeilen an das bereits existierende Projekt anpassen
                    RedirectPosRef(zeile, projectExisting);

                    //  Zeile zur Mb im existierenden Projekt hinzufügen
                    existingMb.Add(zeile);
                }

                //  muss hier passieren da Nummerierung nix mehr passt
                existingMb.ReAssemble(_ae);
            }
        }
    }
    /// <summary>
    /// Position lines of the calculation are re-pointed to the existing project's position with the
    /// same Index; when no such position exists the reference is left as it is.
    /// </summary>
    private static void RedirectPosRef(MbLine zeile, LvProjectData projectExisting)
    {
        if (zeile.LType != MbLineType.Position) return;
        var p = zeile.GetPosRef();
        if (p != null && projectExisting.Positions.Contains(p.Index))
            ((MblPosition)zeile).SetPosRef(projectExisting.Positions[p.Index]);
    }

    /// <summary>
    /// Performs no checks; Hauptgruppen with the same number are accepted as they are.
    /// </summary>
    private static void CheckHauptgruppenMergeable(Hauptgruppe hgOriginal, Hauptgruppe hgImport)
    {
    }

    /// <summary>
    /// Obergruppen with the same number must use the same Leistungsbuch number, otherwise a fatal
    /// error is reported.
    /// </summary>
    private void CheckObergruppenMergeable(Obergruppe ogOriginal, Obergruppe ogImport)
    {
        if (ogOriginal.Leistungsbuch.Nummer != ogImport.Leistungsbuch.Nummer)
            _ae.OnError(Properties.Resources.LogicProjectMerge_ProjectMerge, ErrorType.Fatal,
                Properties.Resources.LogicProjectMerge_OgXUseDifferentLbs, ogOriginal.Nummer);
    }

    private bool CheckPositionTextsAreTheSame(Positionstext ptOriginal, Positionstext ptImport)
    {
        // The text counts as equal unless IsPositionstextEqual returns -1; a difference only
        // raises a warning, and the merge goes on.
        if (ptOriginal.IsPositionstextEqual(ptImport, false, true) != -1) return true;
        _ae.OnError(ptOriginal.PrintPrefix(), ErrorType.Warning, Resources.LogicProjectMerge_PosTextsDiffer);
        return false;
    }

    private void CheckPositionsAreMergeable(Position posOriginal, Position posImport)
    {
        // Units are compared by their unit type, and a difference only raises a warning; the
        // quantities are still merged.
        if (EinheitClass.ToEinheitTyp(posOriginal.Einheit) !=
            EinheitClass.ToEinheitTyp(posImport.Einheit))
            _ae.OnError(posOriginal.PrintPrefix(), ErrorType.Warning, Resources.LogicProjectMerge_UnitsDiffer);
    }

    /// <summary>
    /// Merges the quantity of one matched position. When only one side has a unit, a warning is
    /// raised and nothing changes; when neither has a unit, nothing happens.
    /// </summary>
    private void MergePosition(Position posOriginal, Position posImport)
    {
        if (EinheitClass.IsSet(posOriginal.Einheit) != EinheitClass.IsSet(posImport.Einheit))
        {
            _ae.OnError(posImport.PrintPrefix(), ErrorType.Warning,
                EinheitClass.IsSet(posImport.Einheit) ? Properties.Resources.LogicLvmMerge_PositionHasUnitOnlyInOriginalProject :
                    Properties.Resources.LogicLvmMerge_PositionHasUnitOnlyInImportProject);
            return;
        }

        if (EinheitClass.IsSet(posOriginal.Einheit))
        {
            if (_lvmExisting is LvProjectData lpd)
            {
                var mb = lpd.GetMb();
                // When the imported quantity replaces the old one, the position is first removed
                // from the quantity calculation, because its calculated value would no longer
                // hold.
                if (mb != null && !Mp.AddMengen) mb.DeletePosFormMb(posOriginal);

                // With AddMengen both quantities are combined into one MengeClass; otherwise the
                // imported quantity replaces the existing one.
                posOriginal.Menge = Mp.AddMengen ? new MengeClass(posOriginal.Menge, posImport.Menge) : posImport.Menge;
            }
        }
    }

    /// <summary>
    /// Merges an imported quantity into a group of united positions; the first position of the
    /// group takes any change.
    /// </summary>
    private void MergePosition(PositionCollection lpSimilar, Position lpImport)
    {
        var mainPos = lpSimilar.FirstOrDefault();
        if (mainPos == null || !EinheitClass.IsSet(mainPos.Einheit))
            return;
        var lpMengeExisting = new MengeClass();
        // The quantities of all positions in the group are combined into one total.
        foreach (var pp in lpSimilar)
            lpMengeExisting = new MengeClass(lpMengeExisting, pp.Menge);

        // With AddMengen the imported quantity is simply added to the first position.
        if (Mp.AddMengen)
        {
            mainPos.Menge = new MengeClass(mainPos.Menge, lpImport.Menge);
            return;
        }

        var mengeExisting = lpMengeExisting.GetSumNotRounded(new());
        var mengeImport = lpImport.Menge.GetSumNotRounded(new());
        var sumMengeNeed = new MengeClass();
        // The difference between the imported total and the group total is set as an input
        // quantity. Example: group totals of 10 and 5 with an import of 20 add +5 to the first
        // position; an import of 12 adds -3.
        sumMengeNeed.SetMenge(MType.Input, mengeImport - mengeExisting);
        if (mengeExisting != mengeImport)
        {
            mainPos.Menge = new MengeClass(mainPos.Menge, sumMengeNeed);
            _ae.OnError(mainPos.PrintPrefix(), ErrorType.Warning,
                Properties.Resources.LogicProjectMerge_AmountChangedByXToFitTotal, mengeImport - mengeExisting);
        }
    }
    /// <summary>
    /// Estimated prices are matched by the PosIndex of their parent position; a differing existing
    /// price is reported in both modes, but written only in Merge mode.
    /// </summary>
    private void MergeSchaetzpreise(LvProjectData projectExisting)
    {
        if (_lvmNew is not LvProjectData projectNew)
            return;
        var nfp = Globals.NfpPreise;
        foreach (var schaetzDatenPreis in projectNew.ProjektSchaetzpreise)
        {
            // Only project-level estimate entries are merged, and empty ones never replace an
            // existing estimate.
            if (schaetzDatenPreis is not SchaetzDatenPreisProjekt { } sdpProject) continue;
            if (sdpProject.IsEmpty()) continue; // ignoriere OZP (sollte nicht vorliegen,auch an anderen Stellen in AVA nicht), also auch nur aktualisieren wenn auch Preis vorhanden ist
            var spaltenSummeAlt = projectExisting.ProjektSchaetzpreise.Contains(sdpProject.ParentPos.PosIndex) ? projectExisting.ProjektSchaetzpreise[sdpProject.ParentPos.PosIndex] : null;

            if (spaltenSummeAlt != null && !spaltenSummeAlt.IsEqual(schaetzDatenPreis))
                _ae.OnError(sdpProject.ParentPos.PrintPrefix(), ErrorType.Warning, Properties.Resources.LogicProjectMerge_ExistingEstimatedPriceOverwrittenWithY,
                    spaltenSummeAlt.MittelPreis.GetGesamtpreisString(nfp), sdpProject.MittelPreis.GetGesamtpreis());
            if (_mode == Mode.Merge)
                projectExisting.ProjektSchaetzpreise[sdpProject.ParentPos.PosIndex] = sdpProject;
        }
    }
    #endregion
}

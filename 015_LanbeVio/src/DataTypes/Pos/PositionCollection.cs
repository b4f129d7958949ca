using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using DevExpress.XtraEditors;
using System.Drawing;

namespace LanbeVio.DataTypes.Pos;

/// <summary>
/// Collection of position documents.
/// </summary>
public sealed class PositionCollection : AvaCollection<Position>
{
    #region Constructors
    /// <summary>
    /// constructor method
    /// </summary>
    public PositionCollection() : base(true)
    {
    }

    /// <summary>
    /// constructor method
    /// </summary>
    /// <param name="positions"></param>
    public PositionCollection(List<Position> positions) : base(true)
    {
        foreach (Position p in positions)
        {
            Add(p);
        }
    }
    #endregion

    /// <summary>
    ///     Gets the collection constructor.
    /// </summary>
    /// <returns></returns>
    protected override AvaCollection<Position> GetCollectionConstructor() => new PositionCollection();


    protected override Position Copy(Position item) => item.Copy();

    /// <summary>
    /// Returns the number of comparable text positions
    /// </summary>
    /// <param name="textIndex">Indexier</param>
    /// <returns></returns>
    public int CountTextIndexInPositions(string textIndex) => this.Count(lp => lp.TextIndex == textIndex);

    public Position GetPosByPosIndexWithoutLb(string posIndex) => this.FirstOrDefault(o => o.PosIndexWithoutLb == posIndex);

    /// <summary>
    /// returns a collection organised according to the united positions (ungeteilte Positionen) for easier displaying
    ///  </summary>  
    ///  <returns></returns>  
    public SortedDictionary<string, PositionCollection> GetUnitedOgPosDictionary()
    {
        SortedDictionary<string, PositionCollection> uo = [];
        foreach (Position po in Dictionary.Values)
        {
            // Groups positions by UnitedPosIndex. SortedDictionary orders the keys by string, not
            // by numeric value.
            if (!uo.ContainsKey(po.UnitedPosIndex))
            {
                uo.Add(po.UnitedPosIndex, []);
            }
            uo[po.UnitedPosIndex].Add(po);
        }
        return uo;
    }

    /// <summary>
    /// Changes the posIndex of a whole AGR (positionKatalog). Returns a Dictionary with the old PosIndexes
    /// </summary>
    /// <param name="oldPos">The oldPos</param>
    /// <param name="newPos">The newPos</param>
    public Dictionary<string, PositionsIndexClass> ChangePosIndex(PositionsIndexClass oldPos, PositionsIndexClass newPos)
    {
        Dictionary<string, PositionsIndexClass> oldPosIndexes = [];
        foreach (Position pos in this)
        {
            string paPosIndex = pos.PosIndex;

            //if more than 1 Hgs existing they all have to be renamed.
            if (oldPos.Hauptgruppe != newPos.Hauptgruppe && oldPos.Obergruppe == newPos.Obergruppe && pos.Hauptgruppe == oldPos.Hauptgruppe)
            {
                pos.Hauptgruppe = newPos.Hauptgruppe;
            }
            else if (pos.PosIndexWithoutLb.Contains(oldPos.PosIndexWithoutLb))
            {
                // Passes a copy of oldPos, so ChangePosNumber cannot alter the value that later
                // iterations compare against.
                pos.ChangePosNumber(new PositionsIndexClass(oldPos), newPos);
            }
            if (paPosIndex != pos.PosIndex)
            {
                // Keyed by the index before the change and holding the position itself, which now
                // carries the new index.
                oldPosIndexes[paPosIndex] = pos;
            }
        }
        return oldPosIndexes;
    }

    /// <summary>
    /// Returns the LBs of this collection
    /// </summary>
    /// <returns></returns>
    public LeistungsbuchCollection GetUsedLBs()
    {
        LeistungsbuchCollection bef = [];

        foreach (Position pos in this)
        {
            if (pos.Leistungsbuch != null && !bef.Contains(pos.Leistungsbuch))
            {
                bef.Add(pos.Leistungsbuch);
            }
        }
        return bef;
    }

    /// <summary>
    /// Returns the LTs of this collection
    /// </summary>
    /// <returns></returns>
    public List<string> GetUsedLTs()
    {
        List<string> bef = [];

        foreach (Position pos in this)
        {
            if (!string.IsNullOrEmpty(pos.Leistungsteil))
            {
                if (!bef.Contains(pos.Leistungsteil))
                {
                    bef.Add(pos.Leistungsteil);
                }
            }
        }
        return bef;
    }

    /// <summary>
    /// Returns a collection of all child positions
    /// </summary>
    /// <param name="pos">The position to get the childs of</param>
    /// <returns></returns>
    public PositionCollection GetChildPositions(Position pos)
    {
        // Walks the collection in order: finds pos by PosIndex, then collects the following
        // entries while their Typ is greater than pos.Typ. The first entry whose Typ is not
        // greater ends the run. If pos is not found, the result is empty.
        PositionCollection returnValues = [];
        for (int n = 0; n < Dictionary.Count; n++)
        {
            // The values are re-listed on every access, so each step costs a full copy. This
            // relies on Dictionary.Values keeping the order in which items were stored.
            if ((Dictionary.Values.ToList())[n].PosIndex == pos.PosIndex)
            {
                // Reuses n, so the outer loop cannot go on after the inner run. The break after
                // the inner loop stops the search after the first match.
                for (n = n + 1; n < Dictionary.Count; n++)// advance to sub texts of paPos
                {
                    if (pos.Typ < (Dictionary.Values.ToList())[n].Typ)
                    {
                        returnValues.Add((Dictionary.Values.ToList())[n]);
                    }
                    else
                    {
                        break;
                    }
                }
                break;
            }
        }
        return returnValues;
    }

    /// <summary>
    /// Returns all LgUlgGroupData of the collection.
    /// Es sind obligatorisch LGs und ULGs enthalten
    /// Dabei sind alle LGs der ULGs enthalten
    /// Der ULG-Text wird als Stichwort gewertet wenn Stichwort noch nicht belegt
    /// </summary>
    /// <param name="selectedLb">The selectedLb.</param>
    /// <param name="trashBinCol">The trashBinCol.</param>
    /// <param name="selectedOg">The selectedOg.</param>
    /// <returns></returns>
    public LgUlgGroupCollection GetLgUlgGroups(Leistungsbuch selectedLb, PositionstextCollection trashBinCol, Obergruppe? selectedOg = null)
    {
        LgUlgGroupCollection lguCol = [];
        // Positions with no Leistungsgruppe are skipped. A null selectedLb matches positions whose
        // Leistungsbuch or Nummer is null.
        IEnumerable<Position> usedPositions = this.Where(pos => pos.Leistungsbuch?.Nummer == selectedLb?.Nummer && !string.IsNullOrEmpty(pos.Leistungsgruppe) && (selectedOg == null || pos.Obergruppe == selectedOg));
        foreach (Position po in usedPositions.ToList())
        {
            LgUlgGroupData ld = new(po);
            if (!ld.IsLgGroup)
            {
                // For an Ulg row, an Lg-level entry with the Ulg and keyword cleared is added or
                // updated first, so every Ulg has its Lg in the result.
                LgUlgGroupData ldClone = new(ld) { Unterleistungsgruppe = "", Stichwort = "" };
                if (lguCol.Contains(ldClone))
                {
                    lguCol.UpdateInfo(ldClone);
                }
                else
                {
                    lguCol.Add(ldClone);
                }
            }
            if (lguCol.Contains(ld))
            {
                lguCol.UpdateInfo(ld);
            }
            else
            {
                lguCol.Add(ld);
            }
        }
        if (trashBinCol != null)
        {
            // Groups known only from the trash-bin texts are added after the positions' own
            // groups, and never duplicate them.
            foreach (LgUlgGroupData ld in trashBinCol.ComplementLgUlgGroups(lguCol, selectedLb))
            {
                if (!lguCol.Contains(ld))
                {
                    lguCol.Add(ld);
                }
            }
        }
        // Indexes are rebuilt only after all additions are done.
        lguCol.UpdateIndex();
        return lguCol;
    }

    /// <summary>
    /// Checks each position if the Position has a higher typ then highestTyp(which is the typ of the restriction.
    /// If yes, then the typ var will be updated and the method returns true;
    /// </summary>
    /// <param name="posRestrictionGroupIndex">PositionsIndex with set restriction groups.</param>
    /// <param name="highestTyp">restriction group.</param>
    public bool SetHighestPosTyp(PositionsIndexClass? posRestrictionGroupIndex, ref PosTyp highestTyp)
    {
        PosTyp bef = highestTyp;

        // On an empty collection a placeholder LeistungsPosition stands in, so highestTyp gets
        // that type's Typ instead of staying unchanged.
        Position firstPos = this.FirstOrDefault() ?? new LeistungsPosition() { Leistungsgruppe = "01" };
        highestTyp = firstPos.Typ;

        // Checks if a restriction is present, if not set highest Typ
        if (posRestrictionGroupIndex != null && posRestrictionGroupIndex.Typ != PosTyp.None)
        {
            highestTyp = posRestrictionGroupIndex.Typ;
        }
        // True only if highestTyp ended up different from the value passed in by ref.
        return bef != highestTyp;
    }

    /// <summary>
    /// Removes the no position groups from position collection.
    /// </summary>
    public PositionCollection RemoveNoPositionGroupsFromPosCollection()
    {
        // Each list starts with every group index of one level. Any group that some
        // UngeteiltePosition or Folgeposition sits under is removed in the loop below. Whatever
        // remains has no such position beneath it.
        List<string> usedHgs = [.. this.Where(pos => pos.Typ == PosTyp.Grundposition).Select(pos => pos.PosIndex)];
        List<string> usedOgs = [.. this.Where(pos => pos.Typ == PosTyp.UuuUlg).Select(pos => pos.PosIndex)];
        List<string> usedUgs = [.. this.Where(pos => pos.Typ == PosTyp.UuUlg).Select(pos => pos.PosIndex)];
        List<string> usedUlgs = [.. this.Where(pos => pos.Typ == PosTyp.UUlg).Select(pos => pos.PosIndex)];
        List<string> usedLgs = [.. this.Where(pos => pos.Typ == PosTyp.Ulg).Select(pos => pos.PosIndex)];
        List<string> usedLg = [.. this.Where(pos => pos.Typ == PosTyp.Lg).Select(pos => pos.PosIndex)];
        List<string> usedOg = [.. this.Where(pos => pos.Typ == PosTyp.Og).Select(pos => pos.PosIndex)];
        List<string> usedHg = [.. this.Where(pos => pos.Typ == PosTyp.Hg).Select(pos => pos.PosIndex)];
        // Only these two types count as real content for keeping a group.
        foreach (Position pos in this.Where(pos => pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)) // go through this loop to remove used groups
        {
            string hgPos = pos.GetBasePositionPosIndexString(PosTyp.Hg);
            string ogPos = pos.GetBasePositionPosIndexString(PosTyp.Og);
            string lgPos = pos.GetBasePositionPosIndexString(PosTyp.Lg);
            string ulgPos = pos.GetBasePositionPosIndexString(PosTyp.Ulg);
            string UulgPos = pos.GetBasePositionPosIndexString(PosTyp.UUlg);
            string UUulgPos = pos.GetBasePositionPosIndexString(PosTyp.UuUlg);
            string UUUulgPos = pos.GetBasePositionPosIndexString(PosTyp.UuuUlg);
            string gpPos = pos.GetBasePositionPosIndexString(PosTyp.Grundposition);
            // List.Remove drops only the first match and ignores missing keys. A position also
            // sits under groups it does not belong to only if GetBasePositionPosIndexString
            // returns an index from this collection.
            usedHg.Remove(hgPos);
            usedOg.Remove(ogPos);
            usedLg.Remove(lgPos);
            usedLgs.Remove(ulgPos);
            usedUlgs.Remove(UulgPos);
            usedUgs.Remove(UUulgPos);
            usedOgs.Remove(UUUulgPos);
            usedHgs.Remove(gpPos);
        }

        PositionCollection ret = [];
        foreach (Position po in this) // fill the return collection with all non-used positions
        {
            string hgPos = po.GetBasePositionPosIndexString(PosTyp.Hg);
            string ogPos = po.GetBasePositionPosIndexString(PosTyp.Og);
            string lgPos = po.GetBasePositionPosIndexString(PosTyp.Lg);
            string ulgPos = po.GetBasePositionPosIndexString(PosTyp.Ulg);
            string UulgPos = po.GetBasePositionPosIndexString(PosTyp.UUlg);
            string UUulgPos = po.GetBasePositionPosIndexString(PosTyp.UuUlg);
            string UUUulgPos = po.GetBasePositionPosIndexString(PosTyp.UuuUlg);
            string gpPos = po.GetBasePositionPosIndexString(PosTyp.Grundposition);

            // A position is kept unless one of its ancestor indices, or its own index at its
            // level, is still listed as an empty group. Empty groups therefore drop out together
            // with their own entries.
            if (!usedHgs.Contains(gpPos) && !usedOgs.Contains(UUUulgPos) && !usedUgs.Contains(UUulgPos) &&
                !usedUlgs.Contains(UulgPos) && !usedLgs.Contains(ulgPos) && !usedLg.Contains(lgPos) &&
                !usedOg.Contains(ogPos) && !usedHg.Contains(hgPos))
            {
                ret.Add(po);
            }
        }
        return ret;
    }

    /// <summary>
    /// Removes the no position groups from position collection.
    /// </summary>
    /// <param name="msp">The mengenselect params.</param>
    /// <param name="keepUnused">If true, doesnt remove the unused positions of used menge groups.</param>
    public PositionCollection RemoveNoMengenGroupsFromPosCollection(MengenSelectParams msp, bool keepUnused)
    {
        // Same scheme as RemoveNoPositionGroupsFromPosCollection, but a group counts as used when
        // a position with a set Einheit lies beneath it. The Grundposition level is not tracked
        // here.
        List<string> usedOgs = [.. this.Where(pos => pos.Typ == PosTyp.UuuUlg).Select(pos => pos.PosIndex)];
        List<string> usedUgs = [.. this.Where(pos => pos.Typ == PosTyp.UuUlg).Select(pos => pos.PosIndex)];
        List<string> usedUlgs = [.. this.Where(pos => pos.Typ == PosTyp.UUlg).Select(pos => pos.PosIndex)];
        List<string> usedLgs = [.. this.Where(pos => pos.Typ == PosTyp.Ulg).Select(pos => pos.PosIndex)];
        List<string> usedLg = [.. this.Where(pos => pos.Typ == PosTyp.Lg).Select(pos => pos.PosIndex)];
        List<string> usedOg = [.. this.Where(pos => pos.Typ == PosTyp.Og).Select(pos => pos.PosIndex)];
        List<string> usedHg = [.. this.Where(pos => pos.Typ == PosTyp.Hg).Select(pos => pos.PosIndex)];

        foreach (Position pos in this.Where(pos => EinheitClass.IsSet(pos.Einheit))) // go through this loop to remove used groups
        {
            // With keepUnused, a position marks its groups as used even outside the selected calc
            // groups. The OnlyWesentlich filter still applies.
            if (keepUnused || pos.IsPosInCalcGroup(msp))
            {
                if (pos.IsWesentlichePosition || !msp.OnlyWesentlich)
                {
                    string hgPos = pos.GetBasePositionPosIndexString(PosTyp.Hg);
                    string ogPos = pos.GetBasePositionPosIndexString(PosTyp.Og);
                    string lgPos = pos.GetBasePositionPosIndexString(PosTyp.Lg);
                    string ulgPos = pos.GetBasePositionPosIndexString(PosTyp.Ulg);
                    string UulgPos = pos.GetBasePositionPosIndexString(PosTyp.UUlg);
                    string UUulgPos = pos.GetBasePositionPosIndexString(PosTyp.UuUlg);
                    string UUUulgPos = pos.GetBasePositionPosIndexString(PosTyp.UuuUlg);

                    usedHg.Remove(hgPos);
                    usedOg.Remove(ogPos);
                    usedLg.Remove(lgPos);
                    usedLgs.Remove(ulgPos);
                    usedUlgs.Remove(UulgPos);
                    usedUgs.Remove(UUulgPos);
                    usedOgs.Remove(UUUulgPos);
                }
            }
        }

        PositionCollection ret = [];
        foreach (Position po in this) // fill the return collection with all non-used positions
        {
            string hgPos = po.GetBasePositionPosIndexString(PosTyp.Hg);
            string ogPos = po.GetBasePositionPosIndexString(PosTyp.Og);
            string lgPos = po.GetBasePositionPosIndexString(PosTyp.Lg);
            string ulgPos = po.GetBasePositionPosIndexString(PosTyp.Ulg);
            string UulgPos = po.GetBasePositionPosIndexString(PosTyp.UUlg);
            string UUulgPos = po.GetBasePositionPosIndexString(PosTyp.UuUlg);
            string UUUulgPos = po.GetBasePositionPosIndexString(PosTyp.UuuUlg);

            // Positions themselves are never filtered by calc group here. Only the groups left
            // without any qualifying position are dropped, along with the entries under them.
            if (!usedOgs.Contains(UUUulgPos) && !usedUgs.Contains(UUulgPos) &&
                !usedUlgs.Contains(UulgPos) && !usedLgs.Contains(ulgPos) && !usedLg.Contains(lgPos) &&
                !usedOg.Contains(ogPos) && !usedHg.Contains(hgPos))
            {
                ret.Add(po);
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns the TaxIds of this collection
    /// </summary>
    /// <returns></returns>
    public List<int> GetUsedTaxIds()
    {
        List<int> ids = [];

        foreach (Position pos in this)
        {
            if (!ids.Contains(pos.TaxId))
            {
                ids.Add(pos.TaxId);
            }
        }

        return ids;
    }

    /// <summary>
    /// Returns the number of characters needed to display the whole positionnumbers
    /// </summary>
    /// <returns></returns>
    public int GetPosNumberDisplayLength(ParamsUi uip, PosTyp pt, string colHeader)
    {
        bool hgExists = this.Any(y => y.Typ == PosTyp.Hg);
        bool ogExists = this.Any(y => y.Typ == PosTyp.Og);
        // Total width is the widest number part across the used Leistungsbücher plus the width for
        // the group levels present.
        int posNumberLength = GetUsedLBs().GetMaxPosNumberDisplayLength(uip, pt, null, colHeader) + GetMaxPositionNumberDisplayAddition(hgExists, ogExists, uip.FMainWindow.Font);

        return posNumberLength;
    }

    private static int GetMaxPositionNumberDisplayAddition(bool hgExists, bool ogExists, Font f)
    {
        // Fixed sample text for the separator and trailing part of a position number. Each
        // existing Hg or Og level adds room for two wide characters. Example: with both levels
        // present, " 7ZWWWW" is measured in the main window font.
        string PosNumberConstantPart = " 7Z";
        if (hgExists)
        {
            PosNumberConstantPart += "WW";
        }

        if (ogExists)
        {
            PosNumberConstantPart += "WW";
        }

        return PrintUtils.GetStringLengthDisplayNoSpacing(PosNumberConstantPart, f);
    }

    /// <summary>
    /// Removes regiepositions to get a list with only normal atom positions.
    /// </summary>
    public void RemoveRegiepositionen()
    {
        // Iterates over a copy, because removing from the collection while enumerating it would
        // invalidate the enumerator.
        foreach (Position pos in this.ToList())
        {
            if (pos.IsRegiePosition)
            {
                this.Remove(pos);
            }
        }
    }

    /// <summary>
    /// Removes atom positions to get only Reigepostions.
    /// </summary>
    public void RemoveAllButRegiepositionen()
    {
        foreach (Position pos in this.ToList())
        {
            // Entries without a set Einheit, such as group headers, stay in, so the structure
            // around the Regie positions is kept.
            if (pos.Einheit.IsSet() && !pos.IsRegiePosition)
            {
                this.Remove(pos);
            }
        }
    }

    public void RemoveNotSelectedCgs(List<ICalcGroup> selectedCgs)
    {
        foreach (Position pos in this.ToList())
        {
            if (pos.Einheit.IsSet())
            {
                // Removes a position whose quantity entries all fall outside the selected calc
                // groups. A position with no entries at all also satisfies All and is removed.
                if (pos.Menge.Entries.All(x => !selectedCgs.Contains(x.CalcGroup)))
                {
                    this.Remove(pos);
                }
            }
        }
    }

    /// <summary>
    /// Merges the mengenentrys of the given CalcGroup into one input Menge (the calced value with all the rounding still applied to the values).
    /// </summary>
    /// <param name="mro"></param>
    /// <param name="vg"></param>
    public void ApplyRounding(SettingsMengenRounding mro, ICalcGroup vg = null)
    {
        foreach (Position pos in this)
        {
            if (pos.Einheit.IsSet())
            {
                // The sum is computed before the entries are cleared, because GetSum reads them.
                // The rounded total for vg then replaces all entries as a single Input value.
                // Quantities from other calc groups are therefore lost.
                decimal d = pos.Menge.GetSum(pos.Einheit, mro, vg, null, null);
                pos.Menge.Entries.Clear();
                pos.SetMenge(MType.Input, d, null);
            }
        }
    }

    public bool HasEventualPositions(ICalcGroup vg)
    {
        // Filtering keeps only groups with positions in vg. Any dropped entry means the collection
        // holds positions or groups outside vg, reported here as eventual.
        PositionCollection posColQ = RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams() { CalcGroups = [vg] }, false);
        bool hasEventual = posColQ.Count != Count;

        return hasEventual;
    }

    public int GetEinheitDisplayLength(Font f, bool ehAntiSuperscript)
    {
        // The width of "Stk" serves as the minimum, capped at 40. Wider units found below can
        // exceed 40, because only the starting value is capped.
        int maxLength = Math.Min(40, PrintUtils.GetStringLengthDisplay("Stk", f));
        foreach (Position pos in this)
        {
            if (pos.Einheit.IsSet())
            {
                // Measured without spacing, unlike the start value, so the two widths come from
                // different measurements.
                int l = PrintUtils.GetStringLengthDisplayNoSpacing(EinheitClass.ToString(pos.Einheit, ehAntiSuperscript), f);
                if (l > maxLength)
                {
                    maxLength = l;
                }
            }
        }
        return maxLength;
    }
}

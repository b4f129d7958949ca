/*
 * Collects estimated prices for one calculation scope into sorted per-level group sums,
 * per-position totals, per-position unit prices and a running net total. Callers feed each price
 * through the Add methods. These resolve a string key, create a group entry on first use and add
 * the price times a quantity. The Get methods later read those entries back by key. The level
 * dictionaries serve two keying schemes: base-position indexes when routed by position type, and
 * cost group numbers when routed by cost group. The tax and gross fields stay empty until the
 * caller fills them after all prices are added.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;

namespace LanbeVio.Logics.Calculations;

public class CalculatedKosZusammenstellung
{
    /// <summary>
    /// Prices whose position index is not in this collection are dropped; the collection also
    /// supplies the parent position for each new group entry.
    /// </summary>
    private readonly PositionCollection _positions;
    public readonly SchaetzErgebnisGruppenPreis NettoPreis;

    /// <summary>
    /// TotalTaxParts, TotalTax and BruttoPreis start empty and are filled by the caller only once
    /// NettoPreis is complete.
    /// </summary>
    public SortedDictionary<int, SchaetzErgebnisPreis> TotalTaxParts;
    public SortedDictionary<int, SchaetzErgebnisPreis> TotalTax;
    public SchaetzErgebnisPreis BruttoPreis;

    /// <summary>
    /// Level sums are keyed by base-position index or cost group number; _l4Sums is reachable only
    /// through the position-type route, because SumColFromKg never selects it.
    /// </summary>
    private readonly SortedDictionary<string, SchaetzErgebnisGruppenPreis> _l1Sums;
    private readonly SortedDictionary<string, SchaetzErgebnisGruppenPreis> _l2Sums;
    private readonly SortedDictionary<string, SchaetzErgebnisGruppenPreis> _l3Sums;
    private readonly SortedDictionary<string, SchaetzErgebnisGruppenPreis> _l4Sums;
    private readonly SortedDictionary<string, SchaetzErgebnisGruppenPreis> _positionprices;
    /// <summary>
    /// Unit prices per position index are always accumulated with quantity 1, so they hold the
    /// price of one unit rather than a total.
    /// </summary>
    private readonly SortedDictionary<string, SchaetzErgebnisGruppenPreis> _einheitsprices;

    public CalculatedKosZusammenstellung(PositionCollection positions)
    {
        _positions = positions;
        _l1Sums = [];
        _l2Sums = [];
        _l3Sums = [];
        _l4Sums = [];
        _positionprices = [];
        _einheitsprices = [];

        NettoPreis = new SchaetzErgebnisGruppenPreis(null);
        TotalTaxParts = [];
        TotalTax = [];
        BruttoPreis = new SchaetzErgebnisPreis();
    }

    public SchaetzErgebnisPreis TotalTaxSum
    {
        get
        {
            // Builds a fresh sum on every read, so it reflects TotalTax as currently assigned; an
            // empty TotalTax gives an empty price.
            var result = new SchaetzErgebnisPreis();
            foreach (var kvp in TotalTax)
                result.AddPreis(kvp.Value, 1);
            return result;
        }
    }

    #region The "Addition-Methods"

    private void AddPreisToCollection(PositionsIndexClass key,
        SortedDictionary<string, SchaetzErgebnisGruppenPreis> preisCollection,
        SchaetzErgebnisPreis sep, decimal menge, Kostengruppe kg)
    {
        // The cost-group route keys by group number and the position route by the base position's
        // index, while the membership check below always uses the position index.
        var k = kg == null ? key.PosIndex : kg.Nummer;
        // nicht die LVPos-Kopie, im ParentPos des SchaetzErgebnisPreises ist das Original enthalten
        if (_positions.Contains(key.PosIndex) == false)
        {
            return;
        }

        SchaetzErgebnisGruppenPreis czGruppenPreis;
        // The first price for a key creates the group entry, with the position at key.PosIndex as
        // its parent; later prices accumulate into it.
        if (preisCollection.TryGetValue(k, out czGruppenPreis) == false)
        {
            czGruppenPreis = new SchaetzErgebnisGruppenPreis(_positions[key.PosIndex]);
            preisCollection.Add(k, czGruppenPreis);
        }

        czGruppenPreis.AddPreis(sep, menge);
    }

    internal void AddPreisToPosCol(SchaetzErgebnisPreis sdp, decimal menge, PosTyp type)
    {
        var preisCollection = SumColFromPosType(type);
        if (preisCollection == null) return;
        // Walks up to the group position of the requested level; positions without such an
        // ancestor are not summed for that level.
        var piTemp = sdp.ParentPos.GetBasePosition(type);
        if (piTemp == null) return;
        AddPreisToCollection(piTemp, preisCollection, sdp, menge, null);
    }

    internal void AddPreisToPosCol(SchaetzErgebnisPreis sdp, decimal menge, Kostengruppe kg)
    {
        var preisCollection = SumColFromKg(kg);
        if (preisCollection == null) return;
        AddPreisToCollection(sdp.ParentPos, preisCollection, sdp, menge, kg);
    }

    private SortedDictionary<string, SchaetzErgebnisGruppenPreis> SumColFromPosType(PosTyp type)
    {
        SortedDictionary<string, SchaetzErgebnisGruppenPreis> preisCollection = null;
        if (type == PosTyp.Hg) preisCollection = _l1Sums;
        if (type == PosTyp.Og) preisCollection = _l2Sums;
        if (type == PosTyp.Lg) preisCollection = _l3Sums;
        if (type == PosTyp.Ulg) preisCollection = _l4Sums;
        return preisCollection;
    }

    private SortedDictionary<string, SchaetzErgebnisGruppenPreis> SumColFromKg(Kostengruppe kg)
    {
        if (kg == null) return null;
        SortedDictionary<string, SchaetzErgebnisGruppenPreis> preisCollection = null;
        // The most specific filled level decides. A group with Level3 set goes to _l3Sums even if
        // Level1 and Level2 are also set, and a group with no level set yields null, so nothing is
        // added.
        if (string.IsNullOrEmpty(kg.Level3) == false)
        {
            preisCollection = _l3Sums;
        }
        else if (string.IsNullOrEmpty(kg.Level2) == false)
        {
            preisCollection = _l2Sums;
        }
        else if (string.IsNullOrEmpty(kg.Level1) == false)
        {
            preisCollection = _l1Sums;
        }

        return preisCollection;
    }

    internal void AddPreisToPrices(SchaetzErgebnisPreis sdp, decimal menge, bool isInSum)
    {
        // A unit price is recorded for every position, even one outside the calculation group,
        // while the totals and the net price only take positions that count in the sum.
        AddPreisToCollection(sdp.ParentPos, _einheitsprices, sdp, 1, null);
        if (isInSum)
        {
            AddPreisToCollection(sdp.ParentPos, _positionprices, sdp, menge, null);
            NettoPreis.AddPreis(sdp, menge);
        }
    }

    #endregion

    #region "The Get-Methods"

    internal SchaetzErgebnisPreis GetSum(PositionsIndexClass posIndex, PosTyp type)
    {
        var posBase = posIndex.GetBasePosition(type);
        var preisCollection = SumColFromPosType(type);
        SchaetzErgebnisGruppenPreis gp;
        // Looks up by the base position of the requested level, so asking with a child position
        // returns its group's sum; a missing entry gives null.
        if (preisCollection != null && posBase != null && preisCollection.TryGetValue(posBase.PosIndex, out gp)) return gp;
        return null;
    }

    internal SchaetzErgebnisPreis GetSum(Kostengruppe kg)
    {
        // The lookup key is the trimmed Index; a blank index returns null without searching.
        var k = kg.Index.Trim();
        var preisCollection = SumColFromKg(kg);
        SchaetzErgebnisGruppenPreis gp;
        if (preisCollection != null && string.IsNullOrEmpty(k) == false &&
            preisCollection.TryGetValue(k, out gp)) return gp;
        return null;
    }

    internal SchaetzErgebnisPreis GetPreis(PositionsIndexClass posIndex, bool einheitsPreis)
    {
        // Chooses between unit prices and quantity-weighted totals, both keyed by the position's
        // own index.
        if (einheitsPreis)
        {
            if (_einheitsprices != null && posIndex != null && _einheitsprices.TryGetValue(posIndex.PosIndex, out var gps)) return gps;
            return null;
        }

        if (_positionprices != null && posIndex != null && _positionprices.TryGetValue(posIndex.PosIndex, out var gp)) return gp;
        return null;
    }

    #endregion
}

/*
 * One summary row that holds labour and other costs, prices and a quantity for an entry identified
 * by Type and Name. Totals and surcharges are derived from these stored values on each read.
 * Equality compares every stored value, so a collection can tell changed rows apart.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class BmZusammenstellung : IAvaCollectionItem
{
    public string Name;
    public BmType Type;
    public string Bezeichnung;
    public string Einheit;
    public decimal KostenLohn;
    public decimal KostenSonstiges;
    public decimal KostenPercent;
    public decimal PreisLohn;
    public decimal PreisSonstiges;
    public decimal ZuschlagPercent;
    public string ZuschlagLohnIndex;
    public string ZuschlagSonstigesIndex;
    public decimal Menge;

    #region Getter

    /// <summary>
    /// Recomputed on each read from Type and Name, so changing either after the row is added also
    /// changes the Index the collection sees.
    /// </summary>
    public string BmIndex
    {
        get
        {
            return Bm.GetIndex(Type, Name);
        }
    }

    public decimal Kosten
    {
        get
        {
            return KostenLohn + KostenSonstiges; 
        }
    }

    public decimal Preis
    {
        get
        {
            return PreisLohn + PreisSonstiges;
        }
    }

    /// <summary>
    /// Surcharge is price minus cost, so it is negative when the price is below cost. For example,
    /// PreisLohn 150 and KostenLohn 120 give 30.
    /// </summary>
    public decimal ZuschlagLohn
    {
        get
        {
            return PreisLohn - KostenLohn;
        }
    }

    public decimal ZuschlagSonstiges
    {
        get
        {
            return PreisSonstiges - KostenSonstiges;
        }
    }

    public decimal Zuschlag
    {
        get
        {
            // Equals Preis minus Kosten, because each part is a price-minus-cost difference.
            return ZuschlagLohn + ZuschlagSonstiges;
        }
    }

    public string Index
    {
        get
        {
            return BmIndex;
        }
    }

    #endregion Getter
    #region Collection

    /// <summary>
    /// Returns false for any other item type. Type and Name are compared only through BmIndex.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not BmZusammenstellung bm)
        {
            return false;
        }
        return bm.BmIndex == BmIndex &&
               bm.Bezeichnung == Bezeichnung &&
               bm.Einheit == Einheit &&
               bm.KostenLohn == KostenLohn &&
               bm.KostenSonstiges == KostenSonstiges &&
               bm.KostenPercent == KostenPercent &&
               bm.PreisLohn == PreisLohn &&
               bm.PreisSonstiges == PreisSonstiges &&
               bm.ZuschlagPercent == ZuschlagPercent &&
               bm.ZuschlagLohnIndex == ZuschlagLohnIndex &&
               bm.ZuschlagSonstigesIndex == ZuschlagSonstigesIndex &&
               bm.Menge == Menge;
    }
    #endregion Collection
}

/*
 * One row of a cost summary, keyed by LgIndex, holding stored cost, price, surcharge, percentage
 * and hour values. Equality compares all of these, so a collection can detect changed rows.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class KostenZusammenstellung : IAvaCollectionItem
{
    public string LgIndex;
    public string Bezeichnung;
    public decimal LgKosten;
    public decimal LgKostenPercent;
    public decimal LgPreis;
    public decimal Zuschlag;
    public decimal ZuschlagPercent;
    public decimal LgStunden;

    /// <summary>
    /// The collection key is LgIndex. Changing it after the row is added changes how the row is
    /// found.
    /// </summary>
    public string Index => LgIndex;

    #region Collection

    /// <summary>
    /// Returns false for other item types. No field is derived here, so Zuschlag is not checked
    /// against LgPreis minus LgKosten.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not KostenZusammenstellung lk)
        {
            return false;
        }

        return lk.LgIndex == LgIndex &&
               lk.Bezeichnung == Bezeichnung &&
               lk.LgKosten == LgKosten &&
               lk.LgKostenPercent == LgKostenPercent &&
               lk.LgPreis == LgPreis &&
               lk.Zuschlag == Zuschlag &&
               lk.ZuschlagPercent == ZuschlagPercent &&
               lk.LgStunden == LgStunden;
    }

    #endregion Collection
}

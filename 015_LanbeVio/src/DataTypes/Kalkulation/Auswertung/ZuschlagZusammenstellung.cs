/*
 * A surcharge summary row keyed by K2Index, with a cost base and surcharge from which its price is
 * derived.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class ZuschlagZusammenstellung : IAvaCollectionItem
{
    public string K2Index;
    public string Id;
    public decimal ZuschlagPercent;
    public decimal Kostenbasis;
    public decimal Zuschlag;
    public decimal Anteil;
    
    /// <summary>
    /// Price is cost base plus surcharge, for example 200 + 30 = 230. ZuschlagPercent and Anteil
    /// are stored separately and are not checked against it.
    /// </summary>
    public decimal Preis => Kostenbasis + Zuschlag;

    public string Index => K2Index;

    #region Collection

    /// <summary>
    /// Returns false for other item types. Preis is not compared because it follows from
    /// Kostenbasis and Zuschlag.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not ZuschlagZusammenstellung zz)
        {
            return false;
        }
        return K2Index == zz.K2Index &&
               Id == zz.Id &&
               ZuschlagPercent == zz.ZuschlagPercent &&
               Kostenbasis == zz.Kostenbasis &&
               Zuschlag == zz.Zuschlag &&
               Anteil == zz.Anteil;
    }

    #endregion Collection
}

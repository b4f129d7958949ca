/*
 * One labour cost row with a quantity, per-unit cost and price, and stored totals. Equality
 * compares every value except Index.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class LohnKosten : IAvaCollectionItem
{
    public string Id; //Id
    public string Nr; //Ordnungszahl
    public string Bezeichnung; //Bezeichnung
    public decimal Menge; //Aufmaßsumme / Menge
    public decimal KostenEinheit; //Kosten pro Einheit
    public decimal PreisEinheit; //Preis pro Einheit
    /// <summary>
    /// Gesamtkosten and Gesamtpreis are stored as given, not computed from Menge and the per-unit
    /// values. Nothing here keeps them consistent.
    /// </summary>
    public decimal Gesamtkosten;
    public decimal Gesamtpreis;

    /// <summary>
    /// Unlike the other rows, the key is freely settable and is not part of IsEqual, so two rows
    /// can be equal while having different keys.
    /// </summary>
    public string Index { get; set; }

    #region Collection

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not LohnKosten lk)
        {
            return false;
        }

        return lk.Id == Id &&
               lk.Nr == Nr &&
               lk.Bezeichnung == Bezeichnung &&
               lk.Menge == Menge &&
               lk.KostenEinheit == KostenEinheit &&
               lk.PreisEinheit == PreisEinheit && 
               lk.Gesamtkosten == Gesamtkosten &&
               lk.Gesamtpreis == Gesamtpreis;
    }

    #endregion Collection
}

/*
 * Models a calculation cost item with separate labour and other costs. Each cost has a markup
 * percentage, which comes from an optional K2Line reference when one is set and otherwise from a
 * stored value. Prices apply the markup and round to a digit count chosen by the item type, which
 * subclasses supply by overriding Typ. Items are keyed by a "Typ|Name" index that ParseIndex
 * splits back into its parts. Copy rebuilds the matching subclass so that collections can clone
 * items.
 */
namespace LanbeVio.DataTypes.Kalkulation;

public class Bm : IAvaCollectionItem, IAvaSortOrderManagement
{
    public int Id { get; set; }
    public int LineExtender { get; set; }

    public string Name;
    public string Bezeichnung;
    public string Einheit;
    public string Anmerkung;
    public decimal KostenLohn;
    public decimal KostenSonstiges;

    private decimal _zuschlagLohn;
    private decimal _zuschlagSonstiges;

    /// <summary>
    /// The base class reports None, so GetDecimals yields 0 digits unless a subclass overrides
    /// this.
    /// </summary>
    public virtual BmType Typ => BmType.None;

    public decimal KostenGesamt => KostenLohn + KostenSonstiges;

    /// <summary>
    /// Example: KostenLohn 50 with ZuschlagLohn 20 gives 50 * 1.2 = 60, which is then rounded to
    /// the type's digit count.
    /// </summary>
    public decimal PreisLohn => KalkGlobals.ApplyRounding(KostenLohn * (1 + (ZuschlagLohn / 100)), GetDecimals());

    public decimal PreisSonstiges => KalkGlobals.ApplyRounding(KostenSonstiges * (1 + (ZuschlagSonstiges / 100)), GetDecimals());

    /// <summary>
    /// Sums the already rounded part prices and rounds again, so the total always matches the two
    /// displayed parts.
    /// </summary>
    public decimal PreisGesamt => KalkGlobals.ApplyRounding(PreisLohn + PreisSonstiges, GetDecimals());

    public K2Line K2RefLohn;
    public K2Line K2RefSonstiges;

    public string Index => GetIndex(Typ, Name);

    public int GetDecimals()
    {
        return Typ switch
        {
            BmType.Lohn => KalkGlobals.DigitsK3Preis,
            BmType.Nachunternehmer => KalkGlobals.DigitsK3Preis,
            BmType.Material => KalkGlobals.DigitsK4Preis,
            BmType.Geraet => KalkGlobals.DigitsK6Preis,
            _ => 0,
        };
    }

    /// <summary>
    /// The getter prefers the referenced line's RGesamtzuschlag and falls back to the stored value
    /// only when K2RefLohn is null. While a reference is set, assigning this property has no
    /// visible effect until the reference is cleared.
    /// </summary>
    public decimal ZuschlagLohn
    {
        get => KalkGlobals.ApplyRounding(K2RefLohn?.RGesamtzuschlag ?? _zuschlagLohn, KalkGlobals.DigitsK2Zuschlag);
        set => _zuschlagLohn = value;
    }

    public decimal ZuschlagSonstiges
    {
        get => KalkGlobals.ApplyRounding(K2RefSonstiges?.RGesamtzuschlag ?? _zuschlagSonstiges, KalkGlobals.DigitsK2Zuschlag);
        set => _zuschlagSonstiges = value;
    }

    public Bm(int id = 0)
    {
        Id = id;
        Name = "";
        Bezeichnung = "";
        Einheit = "";
    }
    public Bm(Bm bm)
    {
        UpdateBase(bm);
    }

    /// <summary>
    /// The markups are copied through their getters. A value taken from a reference is therefore
    /// also stored in the backing field, and stays available if the reference is later removed.
    /// </summary>
    public void UpdateBase(Bm bm)
    {
        Id = bm.Id;
        Name = bm.Name;
        Bezeichnung = bm.Bezeichnung;
        Einheit = bm.Einheit;
        Anmerkung = bm.Anmerkung;
        KostenLohn = bm.KostenLohn;
        KostenSonstiges = bm.KostenSonstiges;
        ZuschlagLohn = bm.ZuschlagLohn;
        ZuschlagSonstiges = bm.ZuschlagSonstiges;
        K2RefLohn = bm.K2RefLohn;
        K2RefSonstiges = bm.K2RefSonstiges;
    }

    /// <summary>
    /// Example: Material with name "M1" gives "Material|M1".
    /// </summary>
    public static string GetIndex(BmType typ, string name)
    {
        return typ + "|" + name;
    }

    public static (BmType typ, string name) ParseIndex(string index)
    {
        if (string.IsNullOrEmpty(index))
        {
            return (BmType.None, string.Empty);
        }

        // The split limit of 2 cuts only at the first '|', so a name that itself contains '|'
        // survives intact.
        var parts = index.Split('|', 2);

        if (parts.Length != 2)
        {
            // Input without a separator is treated as a bare name of type None.
            return (BmType.None, index);
        }

        return Enum.TryParse<BmType>(parts[0], out var parsedBmType)
            ? (parsedBmType, parts[1])
            : (BmType.None, parts[1]);
    }

    /// <summary>
    /// Id and Anmerkung are not compared. The markups are compared through their getters, so
    /// referenced values count, and the K2 references are compared with ==.
    /// </summary>
    public virtual bool IsEqual(IAvaCollectionItem item)
    {
        if(item is not Bm bm) 
            return false;
        return
            Name == bm.Name &&
            Bezeichnung == bm.Bezeichnung &&
            Einheit == bm.Einheit &&
            KostenLohn == bm.KostenLohn && 
            KostenSonstiges == bm.KostenSonstiges &&
            ZuschlagLohn == bm.ZuschlagLohn &&
            ZuschlagSonstiges == bm.ZuschlagSonstiges &&
            K2RefLohn == bm.K2RefLohn &&
            K2RefSonstiges == bm.K2RefSonstiges;
    }

    public virtual void UpdateValuesFromRef()
    {
    }

    public static Bm Copy(Bm source)
    {
        // A plain Bm or any other unlisted subtype yields null rather than a copy.
        return source switch
        {
            BmLohn o => new BmLohn(o),
            BmMaterial o => new BmMaterial(o),
            BmGeraet o => new BmGeraet(o),
            BmNachunternehmer o => new BmNachunternehmer(o),
            _ => null
        };
    }
    
    public bool IsEmpty() => string.IsNullOrEmpty(Name);
}

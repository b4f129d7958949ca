/*
 * A Lohn item that can point to K3Data. When set, the K3Data's total personnel cost becomes the
 * item's KostenLohn. It can also be built from an Eurobau wage record.
 */
namespace LanbeVio.DataTypes.Kalkulation;

public class BmLohn : Bm
{
    public K3Data? K3Ref;

    public override BmType Typ => BmType.Lohn;

    public BmLohn(int id = 0) : base(id)
    {
        K3Ref = null;
    }

    public BmLohn(BmLohn bm) : base(bm)
    {
        Update(bm);
    }

    /// <summary>
    /// Eurobau wage records carry only a labour cost, so KostenSonstiges is set to zero.
    /// </summary>
    public BmLohn(External.Eurobau.EurobauLohn eil) : base(0)
    {
        Name = eil.BmNr;
        Bezeichnung = eil.Bezeichnung;
        KostenLohn = eil.BMPL;
        KostenSonstiges = 0.0m;
        Einheit = eil.Eht;
        Anmerkung = "eurobau.com/Standardkalkulation, nach Möglichkeit mit K3 ersetzen";
    }

    public void Update(BmLohn bm)
    {
        K3Ref = bm.K3Ref;
    }

    /// <summary>
    /// Only KostenLohn follows the reference, and KostenSonstiges is left unchanged.
    /// </summary>
    public override void UpdateValuesFromRef()
    {
        if (K3Ref is not null)
        {
            KostenLohn = K3Ref.L19AbPersonalkostenGesamt;
        }
    }

    /// <summary>
    /// Returns the first free name numbered 1 to 9999 with five-digit padding, checked against Lohn
    /// indexes, or null if none is free.
    /// </summary>
    public static string? GetDefaultName(BmCol bmCol)
    {
        for (int i = 1; i < 10000; i++)
        {
            var value = GetIndex(BmType.Lohn, Properties.Resources.BmLohnDefaultName + i.ToString("00000"));
            if (!bmCol.Contains(value))
            {
                return Properties.Resources.BmLohnDefaultName + i.ToString("00000");
            }
        }
        return null;
    }

    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not BmLohn lohn)
            return false;
        return base.IsEqual(lohn) && K3Ref == lohn.K3Ref;
    }
}

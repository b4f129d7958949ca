/*
 * A Geraet item that can point to a K6Line. When the K6Line is set, it supplies both the Lohn and
 * the Sonstiges costs. It can also be built from an Eurobau record.
 */
namespace LanbeVio.DataTypes.Kalkulation;

public class BmGeraet : Bm
{
    public K6Line? K6Ref;

    public override BmType Typ => BmType.Geraet;

    public BmGeraet(int id = 0) : base(id)
    {
        K6Ref = null;
    }

    public BmGeraet(BmGeraet bm) : base(bm)
    {
        Update(bm);
    }

    public BmGeraet(External.Eurobau.EurobauGeraet eig) : base(0)
    {
        Name = eig.BmNr;
        Bezeichnung = eig.Bezeichnung;
        KostenLohn = eig.Lohn;
        // Geraet and Material amounts are summed, e.g. 10 + 5 gives KostenSonstiges 15.
        KostenSonstiges = eig.Geraet + eig.Material;
        Anmerkung = "eurobau.com/Standardkalkulation";
    }

    public void Update(BmGeraet bm)
    {
        K6Ref = bm.K6Ref;
    }

    /// <summary>
    /// Without a K6Ref, the current costs are kept.
    /// </summary>
    public override void UpdateValuesFromRef()
    {
        if (K6Ref is not null)
        {
            KostenSonstiges = K6Ref.ZlGeraeteKostenSonstiges;
            KostenLohn = K6Ref.ZlGeraeteKostenLohn;
        }
    }

    /// <summary>
    /// Tries numbers 1 to 9999, zero-padded to five digits (1 becomes "00001"). It returns the
    /// first name whose Geraet index is not in bmCol, or null if all are taken.
    /// </summary>
    public static string? GetDefaultName(BmCol bmCol)
    {
        for (int i = 1; i < 10000; i++)
        {
            var value = GetIndex(BmType.Geraet, Properties.Resources.BmGeraetDefaultName + i.ToString("00000"));
            if (!bmCol.Contains(value))
            {
                return Properties.Resources.BmGeraetDefaultName + i.ToString("00000");
            }
        }
        return null;
    }

    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not BmGeraet cBInfo)
            return false;
        return base.IsEqual(cBInfo) && K6Ref == cBInfo.K6Ref;
    }
}

/*
 * A Material item that can point to a K4Line, whose material cost then becomes KostenSonstiges.
 * When built from an Eurobau record, it stores the list price per price unit minus the discount,
 * and notes the list price and discount in Anmerkung.
 */
using System;

namespace LanbeVio.DataTypes.Kalkulation;

public class BmMaterial : Bm
{
    public K4Line? K4Ref;
    /// <summary>
    /// Copied by Update but not compared in IsEqual.
    /// </summary>
    public string EurobauNr;

    public override BmType Typ => BmType.Material;

    public BmMaterial(int id = 0) : base(id)
    {
        
    }

    public BmMaterial(BmMaterial bm) : base(bm)
    {
        Update(bm);
    }

    public BmMaterial(External.Eurobau.EurobauMaterial eim) : base(0)
    {
        Name = eim.BmNr;
        Bezeichnung = eim.Bezeichnung;
        Einheit = eim.Eht;
        EurobauNr = eim.EurobauNr;
        // Worked example: Listenpreis 200, PEH 100 and Rabatt 10 give 200 / 100 × 90 / 100 = 1.80.
        // A PEH of zero yields zero instead of dividing.
        KostenSonstiges = (eim.PEH != decimal.Zero ? (eim.Listenpreis / eim.PEH) * (100 - eim.Rabatt) / 100m : decimal.Zero);
        Anmerkung = String.Format("eurobau.com/Standardkalkulation, Liste: {0}, Rabatt: {1}%", eim.Listenpreis, eim.Rabatt);
    }

    public void Update(BmMaterial bm)
    {
        K4Ref = bm.K4Ref;
        EurobauNr = bm.EurobauNr;
    }

    public override void UpdateValuesFromRef()
    {
        if (K4Ref is not null)
        {
            KostenSonstiges = K4Ref.ZoMaterialkosten;
        }
    }

    /// <summary>
    /// Finds the first name numbered 1 to 9999 (five digits) whose Material index is absent from
    /// bmCol, or returns null.
    /// </summary>
    public static string? GetDefaultName(BmCol bmCol)
    {
        for (int i = 1; i < 10000; i++)
        {
            var value = GetIndex(BmType.Material, Properties.Resources.BmMaterialDefaultName + i.ToString("00000"));
            if (!bmCol.Contains(value))
            {
                return Properties.Resources.BmMaterialDefaultName + i.ToString("00000");
            }
        }
        return null;
    }
    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not BmMaterial compare)
            return false;
        // Unlike the other subtypes, this also compares Einheit.
        return base.IsEqual(compare) && Einheit == compare.Einheit && K4Ref == compare.K4Ref;
    }
}

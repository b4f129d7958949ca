/*
 * A subcontractor item with a pricing mode (fixed price or sum), a Summe and a Lohn/Sonstiges
 * split. These extra fields travel through Update and the copy constructor, and IsEqual compares
 * them. An Eurobau record supplies its name, description, unit and both cost parts.
 */
using System;

namespace LanbeVio.DataTypes.Kalkulation;

public class BmNachunternehmer : Bm
{
    //Nachunternehmer
    public NachunternehmerType NuType = NachunternehmerType.Festpreis;
    public decimal AnteilLohn;
    public decimal AnteilSonstiges;
    public decimal Summe;

    public override BmType Typ => BmType.Nachunternehmer;

    public BmNachunternehmer(int id = 0) : base(id)
    {
        // New items split evenly by default, 0.5 to Lohn and 0.5 to Sonstiges.
        AnteilLohn = 0.5m;
        AnteilSonstiges = 0.5m;
    }

    public BmNachunternehmer(BmNachunternehmer bm) : base(bm)
    {
        Update(bm);
    }

    /// <summary>
    /// This constructor chains to the base directly, so AnteilLohn and AnteilSonstiges stay at zero
    /// here, not 0.5.
    /// </summary>
    public BmNachunternehmer(External.Eurobau.EurobauNachunternehmer ein) : base(0)
    {
        Name = ein.BmNr;
        Bezeichnung = ein.Bezeichnung;
        KostenLohn = ein.Lohn;
        KostenSonstiges = ein.Sonstiges;
        Einheit = ein.Eht;
        Anmerkung = "eurobau.com/Standardkalkulation";
    }

    public void Update(BmNachunternehmer bm)
    {
        //Nachunternehmer
        NuType = bm.NuType;
        AnteilLohn = bm.AnteilLohn;
        AnteilSonstiges = bm.AnteilSonstiges;
        Summe = bm.Summe;
    }

    /// <summary>
    /// Returns the first name numbered 1 to 9999, padded to five digits, that is free among
    /// Nachunternehmer indexes, or null.
    /// </summary>
    public static string? GetDefaultName(BmCol bmCol)
    {
        for (int i = 1; i < 10000; i++)
        {
            var value = GetIndex(BmType.Nachunternehmer, Properties.Resources.BmNachunternehmerDefaultName + i.ToString("00000"));
            if (!bmCol.Contains(value))
            {
                return Properties.Resources.BmNachunternehmerDefaultName + i.ToString("00000");
            }
        }
        return null;
    }

    /// <summary>
    /// Also compares Summe, NuType and both shares, so a change to any of them makes two items
    /// unequal.
    /// </summary>
    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not BmNachunternehmer compare)
            return false;
        return base.IsEqual(compare) && Summe == compare.Summe &&
               NuType == compare.NuType && AnteilLohn == compare.AnteilLohn && AnteilSonstiges == compare.AnteilSonstiges;
    }

    public enum NachunternehmerType
    {
        Festpreis,
        Summe
    }
}

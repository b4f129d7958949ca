/*
 * Holds the combined property set for beams, numbered from 1 in the same list order as
 * BeamIfcContent, and counts elements by adding one Count entry per merged beam.
 */
namespace LanbeVio.DataTypes.Ifc.Beam;

public class BeamUnitedIfcContent : UnitedIfcContent
{
    public BeamUnitedIfcContent()
    {
        Category = LanbeVio.DataTypes.Elements.ElementCategory.Beam;

        var counter = 1;

        Properties.Add(new AvaElementProperty(counter, AvaElementPropertyBeamConst.Count));

        counter++;

        foreach (var pd in AvaElementPropertyBeamConst.BeamAttributes)
        {
            Properties.Add(new AvaElementProperty(counter, pd));
            counter++;
        }

        foreach (var pd in AvaElementPropertyBeamConst.BeamCommon)
        {
            Properties.Add(new AvaElementProperty(counter, pd));
            counter++;
        }

        foreach (var pd in AvaElementPropertyBeamConst.BeamBaseQuantities)
        {
            Properties.Add(new AvaElementProperty(counter, pd));
            counter++;
        }
    }

    protected override void PopulateProperties(IfcContent ic)
    {
        // Count may be absent when this runs, so it is re-added under number 1, matching the
        // constructor, before the lookup by name below.
        if (!Properties.Contains(AvaElementPropertyBeamConst.Count.Name))
        {
            Properties.Add(new AvaElementProperty(1, AvaElementPropertyBeamConst.Count));
        }

        // Each call records the value "1" with the element's name and id, so two beams leave two
        // entries.
        Properties[AvaElementPropertyBeamConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
    }
}

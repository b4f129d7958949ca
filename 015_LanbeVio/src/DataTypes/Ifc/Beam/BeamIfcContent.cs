/*
 * Builds the property set for a single beam, tagged with the beam category and the IFCBEAM entity
 * name, by numbering Count and then every definition from the attribute, common and quantity
 * lists.
 */
using LanbeVio.DataTypes.Ifc.Beam;

namespace LanbeVio.DataTypes.Ifc.Beam
{
    public class BeamIfcContent : IfcContent
    {
        public BeamIfcContent()
        {
            Category = LanbeVio.DataTypes.Elements.ElementCategory.Beam;
            IfcEntity = "IFCBEAM";

            DocumentationTypeName = "Unterzug";

            // Numbering starts at 3 here, not 1 as in BeamUnitedIfcContent: Count gets 3,
            // PredefinedType 4, and the last quantity 22.
            var counter = 3;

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
    }
}

/*
 * Builds the property set for a single proxy element with its category and the
 * IFCBUILDINGELEMENTPROXY entity name, numbering each definition from the three lists in order.
 */
namespace LanbeVio.DataTypes.Ifc.BuildingElementProxy
{
    public class BuildingElementProxyIfcContent : IfcContent
    {
        public BuildingElementProxyIfcContent()
        {
            Category = LanbeVio.DataTypes.Elements.ElementCategory.BuildingElementProxy;
            IfcEntity = "IFCBUILDINGELEMENTPROXY";

            DocumentationTypeName = "Beliebiges Bauteil";

            // Unlike BeamIfcContent, no Count is added, so numbering from 3 gives PredefinedType
            // 3, the common properties 4 to 9 and the two quantities 10 and 11.
            var counter = 3;

            foreach (var pd in AvaElementPropertyBuildingElementProxyConst.BuildingElementProxyAttributes)
            {
                Properties.Add(new AvaElementProperty(counter, pd));
                counter++;
            }

            foreach (var pd in AvaElementPropertyBuildingElementProxyConst.BuildingElementProxyCommon)
            {
                Properties.Add(new AvaElementProperty(counter, pd));
                counter++;
            }

            foreach (var pd in AvaElementPropertyBuildingElementProxyConst.BuildingElementProxyQuantities)
            {
                Properties.Add(new AvaElementProperty(counter, pd));
                counter++;
            }
        }
    }
}

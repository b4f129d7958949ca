/*
 * Holds the combined property set for proxy elements, numbered from 1 with Count first, and adds
 * one Count entry for each element merged in through PopulateProperties.
 */
using LanbeVio.DataTypes.Ifc.BuildingElementProxy;

namespace LanbeVio.DataTypes.Ifc.BuildingElementProxy
{
    public class BuildingElementProxyUnitedIfcContent : UnitedIfcContent
    {
        public BuildingElementProxyUnitedIfcContent()
        {
            Category = LanbeVio.DataTypes.Elements.ElementCategory.BuildingElementProxy;

            // Count takes 1, PredefinedType 2, the six common properties 3 to 8 and the two
            // quantities 9 and 10.
            var counter = 1;

            Properties.Add(new AvaElementProperty(counter, AvaElementPropertyBuildingElementProxyConst.Count));

            counter++;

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

        protected override void PopulateProperties(IfcContent ic)
        {
            // If Count is missing it is restored with number 1, the same number the constructor
            // gives it, so the lookup below finds it.
            if (!Properties.Contains(AvaElementPropertyBuildingElementProxyConst.Count.Name))
            {
                Properties.Add(new AvaElementProperty(1, AvaElementPropertyBuildingElementProxyConst.Count));
            }

            // Every element adds the value "1" with its name and id, so Count holds one entry per
            // element.
            Properties[AvaElementPropertyBuildingElementProxyConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
        }
    }
}

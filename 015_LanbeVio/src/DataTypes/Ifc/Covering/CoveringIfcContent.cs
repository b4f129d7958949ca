/*
 * Builds the property set for a single IFCCOVERING element, documented as Bekleidung, by appending
 * one AvaElementProperty for each covering definition in attribute, common and base-quantity
 * order.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Covering
{
    public class CoveringIfcContent : IfcContent
    {
        public CoveringIfcContent()
        {
            Category = ElementCategory.Covering;
            IfcEntity = "IFCCOVERING";
            DocumentationTypeName = "Bekleidung";
            // Indexes continue from 3 across all three lists: the attribute gets 3, the eleven
            // common properties 4 to 14, and the three quantities 15 to 17.
            int sortedIndex = 3;
            foreach (var definition in AvaElementPropertyCoveringConst.CoveringAttributes)
            {
                Properties.Add(new AvaElementProperty(sortedIndex,definition));
                sortedIndex++;
            }

            foreach (var definition in AvaElementPropertyCoveringConst.CoveringCommon)
            {
                Properties.Add(new AvaElementProperty(sortedIndex,definition));
                sortedIndex++;
            }
            foreach (var definition in AvaElementPropertyCoveringConst.CoveringBaseQuantities)
            {
                Properties.Add(new AvaElementProperty(sortedIndex,definition));
                sortedIndex++;
            }
        }
    }
}

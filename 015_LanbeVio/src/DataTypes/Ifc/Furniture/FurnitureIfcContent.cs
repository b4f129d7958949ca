/*
 * Builds the property set for a single furniture element with the IFCFURNITURE entity. The
 * predefined type takes order 3 and the eight common properties take orders 4 to 11, with no
 * quantity block after them.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Furniture
{
    public class FurnitureIfcContent : IfcContent
    {
        public FurnitureIfcContent() : base()
        {
            this.Category = ElementCategory.Furniture;

            this.IfcEntity = "IFCFURNITURE";
            DocumentationTypeName = "Mobiliar";

            int nextOrder = 3;

            foreach (Logics.Ifc.Import.PropertyDefinition attrib in AvaElementPropertyFurnitureConst.FurnitureAttributes)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, attrib));
                nextOrder++;
            }

            foreach (Logics.Ifc.Import.PropertyDefinition item in AvaElementPropertyFurnitureConst.FurnitureTypeCommon)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, item));
                nextOrder++;
            }
        }
    }
}

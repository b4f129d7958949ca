/*
 * Builds the property set of a single door element tagged with the IFCDOOR entity. It appends the
 * definitions from the three shared door lists in attribute, common and quantity order, with
 * consecutive order numbers.
 */
using LanbeVio.DataTypes.Elements;


namespace LanbeVio.DataTypes.Ifc.Door
{
    public class DoorIfcContent : IfcContent
    {
        public DoorIfcContent() : base()
        {
            this.Category = ElementCategory.Door;

            this.IfcEntity = "IFCDOOR";
            DocumentationTypeName = "Tür - Bauteil";

            // Numbering starts at 3, so orders 1 and 2 are not taken here; the 25 door properties
            // end up at orders 3 to 27.
            int nextOrder = 3;

            foreach (Logics.Ifc.Import.PropertyDefinition attrib in AvaElementPropertyDoorConst.DoorAttributes)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, attrib));
                nextOrder++;
            }

            foreach (Logics.Ifc.Import.PropertyDefinition item in AvaElementPropertyDoorConst.DoorCommon)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, item));
                nextOrder++;
            }

            foreach (Logics.Ifc.Import.PropertyDefinition item in AvaElementPropertyDoorConst.DoorBaseQuantities)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, item));
                nextOrder++;
            }
        }
    }
}

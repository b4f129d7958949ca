using LanbeVio.Logics.Ifc.Import;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.DataTypes.Ifc.Slab
{
    /// <summary>
    /// Represents the content of an IFC Slab element, including its properties and attributes.
    /// </summary>
    public class SlabIfcContent : IfcContent
    {
        /// <summary>
        /// Initializes a new instance of the SlabIfcContent class with default properties for a slab element.
        /// </summary>
        public SlabIfcContent()
        {
            Category = ElementCategory.Slab;

            IfcEntity = "IFCSLAB";
            DocumentationTypeName = "Decken - Bauteil";

            // Numbers continue across all three lists, so the order of the lists and of their
            // entries sets each property's number. Here the attribute gets 3, the common
            // properties 4 to 14, and the base quantities 15 to 24.
            int count = 3;

            foreach (PropertyDefinition propDef in AvaElementPropertySlabConst.SlabAttributes)
            {
                Properties.Add(new AvaElementProperty(count, propDef));
                count++;
            }

            foreach (PropertyDefinition propDef in AvaElementPropertySlabConst.SlabCommon)
            {
                Properties.Add(new AvaElementProperty(count, propDef));
                count++;
            }

            foreach (PropertyDefinition propDef in AvaElementPropertySlabConst.SlabBaseQuantities)
            {
                Properties.Add(new AvaElementProperty(count, propDef));
                count++;
            }
        }
    }
}

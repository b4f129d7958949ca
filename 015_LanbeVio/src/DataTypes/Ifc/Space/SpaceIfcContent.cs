using LanbeVio.Logics.Ifc.Import;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.DataTypes.Ifc.Space
{
    /// <summary>
    /// Represents the content of an IFC Space element, including its properties and attributes.
    /// </summary>
    public class SpaceIfcContent : IfcContent
    {
        /// <summary>
        /// Initializes a new instance of the SpaceIfcContent class with default properties for a space element.
        /// </summary>
        public SpaceIfcContent()
        {
            Category = ElementCategory.Space;

            IfcEntity = "IFCSPACE";
            DocumentationTypeName = "Raum";

            // Numbers continue across all three lists, so the order of the lists and of their
            // entries sets each property's number. Here the attributes get 3 and 4, the common
            // properties 5 to 10, and the base quantities 11 to 23.
            int count = 3;

            foreach (PropertyDefinition propDef in AvaElementPropertySpaceConst.SpaceAttributes)
            {
                Properties.Add(new AvaElementProperty(count, propDef));
                count++;
            }

            foreach (PropertyDefinition propDef in AvaElementPropertySpaceConst.SpaceCommon)
            {
                Properties.Add(new AvaElementProperty(count, propDef));
                count++;
            }

            foreach (PropertyDefinition propDef in AvaElementPropertySpaceConst.SpaceBaseQuantities)
            {
                Properties.Add(new AvaElementProperty(count, propDef));
                count++;
            }
        }
    }
}

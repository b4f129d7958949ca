using LanbeVio.Logics.Ifc.Import;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.DataTypes.Ifc.Space
{
    /// <summary>
    /// Represents a unified space IFC content, combining multiple space IFC contents into a single entity.
    /// </summary>
    public class SpaceUnitedIfcContent : UnitedIfcContent
    {
        /// <summary>
        /// Initializes a new instance of the SpaceUnitedIfcContent class with default properties for unified space elements.
        /// </summary>
        public SpaceUnitedIfcContent()
        {
            Category = ElementCategory.Space;

            // Number 1 is kept for Count, so the space properties are shifted down by one compared
            // to a single space.
            int count = 1;

            Properties.Add(new AvaElementProperty(count, AvaElementPropertySpaceConst.Count));
            count++;

            // With Count at 1, the attributes get 2 and 3, the common properties 4 to 9, and the
            // base quantities 10 to 22.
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

        /// <summary>
        /// Populates this unified space content with properties from the given IFC content.
        /// </summary>
        /// <param name="ic">The IFC content from which to copy properties.</param>
        protected override void PopulateProperties(IfcContent ic)
        {
            // Adds Count back with number 1 if it is missing from the list, so the indexer below
            // always finds it.
            if (!Properties.Contains(AvaElementPropertySpaceConst.Count.Name))
            {
                Properties.Add(new AvaElementProperty(1, AvaElementPropertySpaceConst.Count));
            }

            // Each merged content adds one value of 1 under its own name and id, so Count adds up
            // to the number of merged spaces.
            Properties[AvaElementPropertySpaceConst.Count.Name].AddValue("1", ic.Name, ic.ElementId, 1);
        }
    }
}

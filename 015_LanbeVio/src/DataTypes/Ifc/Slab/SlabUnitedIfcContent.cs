using LanbeVio.Logics.Ifc.Import;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.DataTypes.Ifc.Slab
{
    /// <summary>
    /// Represents a unified slab IFC content, combining multiple slab IFC contents into a single entity.
    /// </summary>
    public class SlabUnitedIfcContent : UnitedIfcContent
    {
        /// <summary>
        /// Initializes a new instance of the SlabUnitedIfcContent class with default properties for unified slab elements.
        /// </summary>
        public SlabUnitedIfcContent()
        {
            Category = ElementCategory.Slab;

            // Number 1 is kept for Count, so the slab properties are shifted down by one compared
            // to a single slab.
            int count = 1;

            Properties.Add(new AvaElementProperty(count, AvaElementPropertySlabConst.Count));
            count++;

            // With Count at 1, the attribute gets 2, the common properties 3 to 13, and the base
            // quantities 14 to 23.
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

        /// <summary>
        /// Populates this unified slab content with properties from the given IFC content.
        /// </summary>
        /// <param name="ic">The IFC content from which to copy properties.</param>
        protected override void PopulateProperties(IfcContent ic)
        {
            // Adds Count back with number 1 if it is missing from the list, so the indexer below
            // always finds it.
            if (!Properties.Contains(AvaElementPropertySlabConst.Count.Name))
            {
                Properties.Add(new AvaElementProperty(1, AvaElementPropertySlabConst.Count));
            }

            // Each merged content adds one value of 1 under its own name and id, so Count adds up
            // to the number of merged slabs.
            Properties[AvaElementPropertySlabConst.Count.Name].AddValue("1", ic.Name, ic.ElementId, 1);
        }
    }
}

/*
 * Merges furniture elements into one entry that lists Count at order 1, the predefined type at 2
 * and the common properties at 3 to 10, and counts each element added.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Furniture
{
    public class FurnitureUnitedIfcContent : UnitedIfcContent
    {
        public FurnitureUnitedIfcContent() : base()
        {
            this.Category = ElementCategory.Furniture;

            int nextOrder = 1;

            this.Properties.Add(new AvaElementProperty(nextOrder, AvaElementPropertyFurnitureConst.Count));
            nextOrder++;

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

        /// <summary>
        /// If Count has been removed, it is re-added at order 1 before the name lookup. Each call
        /// then appends one value "1" carrying the element's name and id, giving one entry per
        /// merged furniture element.
        /// </summary>
        protected override void PopulateProperties(IfcContent ic)
        {
            if (!this.Properties.Contains(AvaElementPropertyFurnitureConst.Count.Name))
            {
                this.Properties.Add(new AvaElementProperty(1, AvaElementPropertyFurnitureConst.Count));
            }

            this.Properties[AvaElementPropertyFurnitureConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
        }
    }
}

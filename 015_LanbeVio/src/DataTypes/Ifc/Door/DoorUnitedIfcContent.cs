/*
 * Collects door elements into one combined entry. The constructor lays out the same door
 * properties as a single door but puts Count first at order 1, and PopulateProperties records each
 * added element under Count.
 */
using LanbeVio.DataTypes.Elements;

using System;
using System.Linq;

namespace LanbeVio.DataTypes.Ifc.Door
{
    public class DoorUnitedIfcContent : UnitedIfcContent
    {
        public DoorUnitedIfcContent() : base()
        {
            this.Category = ElementCategory.Door;

            // Starting at 1 puts Count first, then the attributes at 2 and 3, the common
            // properties at 4 to 22 and the quantities at 23 to 26.
            int nextOrder = 1;

            this.Properties.Add(new AvaElementProperty(nextOrder, AvaElementPropertyDoorConst.Count));
            nextOrder++;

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

        /// <summary>
        /// If Count has been removed from the collection, it is recreated at order 1 so the name
        /// indexer below cannot miss. Each call then adds a value of "1" tagged with the element's
        /// name and id, so three merged doors leave three entries.
        /// </summary>
        protected override void PopulateProperties(IfcContent ic)
        {
            if (!this.Properties.Contains(AvaElementPropertyDoorConst.Count.Name))
            {
                this.Properties.Add(new AvaElementProperty(1, AvaElementPropertyDoorConst.Count));
            }

            this.Properties[AvaElementPropertyDoorConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
        }
    }
}

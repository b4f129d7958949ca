/*
 * Gives IfcFurnishingElementType the IFCSYSTEMFURNITUREELEMENTTYPE type name with no attributes of
 * its own. Reading, debug output and transfer all defer to the base.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSystemFurnitureElementType : IfcFurnishingElementType
    {
        // From: IfcSystemFurnitureElementType : IFCFURNISHINGELEMENTTYPE, IFCSYSTEMFURNITUREELEMENTTYPE

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSYSTEMFURNITUREELEMENTTYPE";
        }

        /// <summary>
        /// Calling the base without raising nesting lets its final attribute use KommaParen, since
        /// nothing follows it.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At top level this opens the entity under its own type name. After the base has
            // transferred its values, it adds attached data and closes the entity.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

/*
 * Adds no attributes to IfcDoor; it only wraps IfcDoor's methods so the record carries the
 * IFCDOORSTANDARDCASE type name and is closed at the right level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDoorStandardCase - Ifc4:

 ENTITY IfcDoorStandardCase
   SUBTYPE OF(IfcDoor);
 END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{   public class IfcDoorStandardCase : IfcDoor
    {   public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDOORSTANDARDCASE");  }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised here, so IfcDoor reads its last attribute with KommaParen and
            // closes the record itself.
            base.ReadStep(rs);
        } // ReadStep()

        public override void TransferData(IfcTransfer ts)
        {   if ((ts.nesting == 0) && !ts.EntityBegin(this.TypeString()))
                return;

            // Raising nesting makes IfcDoor skip its own EntityBegin, TransferAttached and
            // EntityEnd, leaving those to this level.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {   TransferAttached(ts);
                ts.EntityEnd();
            } // if
        } // TransferData()
    } // class IfcDoorStandardCase
} // namespace DalneTra.Ifc4

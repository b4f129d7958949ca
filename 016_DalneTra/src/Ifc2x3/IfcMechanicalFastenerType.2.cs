/*
 * Mechanical fastener type with no attributes of its own. Reading, debug output and transfer all
 * defer to IfcFastenerType; this class only supplies the type string and closes the output at the
 * outermost level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMechanicalFastenerType

    public class IfcMechanicalFastenerType : IfcFastenerType
    {

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMECHANICALFASTENERTYPE";
        }

        // IfcMechanicalFastenerType

        public override void ReadStep(IfcReadStruct rs)
        {

            // No nesting increment here: nothing follows the base attributes, so the base's final
            // attribute also ends this entity.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At the outermost level a failed EntityBegin skips the transfer entirely.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
                return;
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

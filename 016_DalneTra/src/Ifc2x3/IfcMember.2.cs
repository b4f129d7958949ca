/*
 * Member element that adds no attributes to IfcBuildingElement. ReadStep defers to the base,
 * DoDebug and TransferData only wrap the base output at the outermost level, and TypeString
 * supplies the entity name passed to EntityBegin.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMember

    public class IfcMember : IfcBuildingElement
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
            return "IFCMEMBER";
        }

        // IfcMember
        public override void ReadStep(IfcReadStruct rs)
        {
            // No nesting change, because the base's last attribute is also this entity's last.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Returns early without transferring anything when the outermost EntityBegin fails.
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

/*
 * Adds no attributes to IfcObject. ReadStep and DoDebug defer to the base. TransferData returns at
 * once when called at nesting 0, so a process is transferred only through a subtype such as
 * IfcProcedure that raises the nesting first.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProcess : IfcObject
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPROCESS";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                return;
            }
            base.TransferData(ts);
        }
    }
}

/*
 * Adds no attributes of its own: ReadStep and DoDebug defer to IfcObject. TransferData returns at
 * nesting zero, so a bare process is not transferred; when a subclass calls it with nesting
 * raised, it passes on to IfcObject.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProcess : IfcObject
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override String TypeString() { return "IFCPROCESS"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }
    }
}

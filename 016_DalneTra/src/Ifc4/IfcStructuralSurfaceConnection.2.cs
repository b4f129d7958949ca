/*
 * Handles a structural surface connection, which adds no attributes to its connection base class.
 * Each method forwards to the base and, at the outermost level, closes the debug line or begins
 * and ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralSurfaceConnection : IfcStructuralConnection
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSTRUCTURALSURFACECONNECTION"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is left as it is, so for a top-level record the base reads the final
            // attribute with the closing delimiter.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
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

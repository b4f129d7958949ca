/*
 * Handles a structural point reaction, which adds no attributes to its reaction base class. Each
 * method forwards to the base and, only at the outermost level, closes the debug line or begins
 * and ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralPointReaction : IfcStructuralReaction
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSTRUCTURALPOINTREACTION"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            // The nesting counter is not raised here, so the base still reads its own last
            // attribute as the end of the record.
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

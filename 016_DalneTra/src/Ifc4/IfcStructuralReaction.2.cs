/*
 * Handles the abstract structural reaction, which adds no attributes of its own and is transferred
 * only as part of a subclass.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralReaction : IfcStructuralActivity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Nesting zero here means this abstract type was debugged directly, so it prints an
            // ellipsis instead of the closing parenthesis that subclasses write.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCSTRUCTURALREACTION"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) // no direct instantiation
                return;

            base.TransferData(ts);
        }
    }
}

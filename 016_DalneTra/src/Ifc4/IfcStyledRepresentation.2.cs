/*
 * Handles a styled representation, which adds no attributes to the style model. Reading forwards
 * unchanged, and unlike its abstract base it closes direct debug output with a parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStyledRepresentation : IfcStyleModel
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSTYLEDREPRESENTATION"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        }
}

/*
 * Handles the abstract style model representation, which adds no attributes. Reading forwards to
 * the base unchanged, and direct debug output ends with an ellipsis instead of a closing
 * parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStyleModel : IfcRepresentation
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCSTYLEMODEL"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}

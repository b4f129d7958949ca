/*
 * Handles the abstract surface type, which adds no attributes. Reading forwards to the base
 * unchanged, and direct debug output ends with an ellipsis rather than a closing parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcSurface : IfcGeometricRepresentationItem
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCSURFACE"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}

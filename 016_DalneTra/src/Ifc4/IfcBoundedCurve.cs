/*
 * Adds no attributes to the curve base. Reading passes to the base, and debug output raises
 * nesting around the base call so a terminator is printed only at the outermost level.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBoundedCurve : IfcCurve
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCBOUNDEDCURVE"; }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}

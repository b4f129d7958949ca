/*
 * Adds no attributes to the surface base. Reading passes to the base, and debug output raises
 * nesting around the base call so a terminator is printed only at the outermost level.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBoundedSurface : IfcSurface
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCBOUNDEDSURFACE"; }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}

/*
 * Adds no attributes to the composite curve on surface. Reading passes to the base, and debug
 * output wraps the base call with nesting so only the outermost call closes with a parenthesis.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBoundaryCurve : IfcCompositeCurveOnSurface
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOUNDARYCURVE"; }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}

/*
 * Adds no attributes to IfcCurve. ReadStep calls the base without changing nesting, and the
 * outermost DoDebug call ends the line with " ... " rather than ")".
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

[SuppressMessage("Style", "IDE1006", Justification = "Names from Standard")]
[SuppressMessage("Style", "IDE0300", Justification = "need [] here")]

public class IfcBoundedCurve : IfcCurve
{
    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        if (ds.nesting == 0)
        {
            Console.WriteLine(" ... ");
        }
    }

    public override string TypeString()
    {
        return "IFCBOUNDEDCURVE";
    }

    public override void ReadStep(IfcReadStruct rs) 
    {
        base.ReadStep(rs);
    }
}

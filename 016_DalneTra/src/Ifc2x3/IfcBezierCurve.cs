/*
 * Represents a Bezier curve with no attributes beyond those of IfcBSplineCurve. Its ReadStep calls
 * the base without raising nesting, so the inherited selfIntersect read still closes the record
 * when this is the outermost class.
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

public class IfcBezierCurve : IfcBSplineCurve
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
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBEZIERCURVE";
    }

    public override void ReadStep(IfcReadStruct rs) 
    {
        base.ReadStep(rs);
    }
}

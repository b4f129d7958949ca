/*
 * Represents a boolean clipping result with no attributes beyond IfcBooleanResult. ReadStep calls
 * the base without changing nesting, so the inherited secondOperand read closes the record.
 * DoDebug ends the line with ")" at the outermost level.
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

public class IfcBooleanClippingResult : IfcBooleanResult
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
        return "IFCBOOLEANCLIPPINGRESULT";
    }

    public override void ReadStep(IfcReadStruct rs) 
    {
        base.ReadStep(rs);
    }
}

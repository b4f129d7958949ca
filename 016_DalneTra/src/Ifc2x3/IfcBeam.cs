/*
 * Represents a beam entity with no attributes of its own. Reading, debug output and transfer all
 * go to the base chain. At the outermost level, DoDebug closes the line with ")" and TransferData
 * wraps the base data between EntityBegin and EntityEnd.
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

public class IfcBeam : IfcBuildingElement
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
        return "IFCBEAM";
    }

    public override void ReadStep(IfcReadStruct rs) 
    {
        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // If EntityBegin returns false at the outer level, the method returns and nothing is
        // transferred.
        if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
            return;

        ts.nesting++;

        base.TransferData(ts);

        ts.nesting--;
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

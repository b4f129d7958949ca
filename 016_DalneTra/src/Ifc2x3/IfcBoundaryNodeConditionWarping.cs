/*
 * Adds one optional warping stiffness to the six node stiffness values. It is read and printed
 * after everything IfcBoundaryNodeCondition handles.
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

public class IfcBoundaryNodeConditionWarping : IfcBoundaryNodeCondition
{
    private IfcWarpingMomentMeasure warpingStiffness = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(warpingStiffness, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBOUNDARYNODECONDITIONWARPING";
    }

    public IfcWarpingMomentMeasure WarpingStiffness
    {
        get
        {
            return warpingStiffness;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        // Raising nesting keeps rotationalStiffnessZ in the base on Komma, because
        // warpingStiffness still follows.
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;
        // warpingStiffness is the only attribute of this class and therefore the last. It takes
        // KommaParen when this class is the outermost reader, and it stays null if the read
        // returns false.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            warpingStiffness = new IfcWarpingMomentMeasure(s);
    }
}

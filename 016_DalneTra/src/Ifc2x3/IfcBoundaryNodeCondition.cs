/*
 * Extends a boundary condition with six optional stiffness values for a node: linear and
 * rotational stiffness, each in x, y and z. ReadStep reads them after the inherited name, and
 * DoDebug prints them after it, in the order the fields are declared.
 * IfcBoundaryNodeConditionWarping builds on this class, so when that subclass is the caller, this
 * class is not the outermost reader.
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

public class IfcBoundaryNodeCondition : IfcBoundaryCondition
{
    /// <summary>
    /// Linear values are IfcLinearStiffnessMeasure and rotational values are
    /// IfcRotationalStiffnessMeasure, each built from the attribute string.
    /// </summary>
    private IfcLinearStiffnessMeasure linearStiffnessX = null!;
    private IfcLinearStiffnessMeasure linearStiffnessY = null!;
    private IfcLinearStiffnessMeasure linearStiffnessZ = null!;
    private IfcRotationalStiffnessMeasure rotationalStiffnessX = null!;
    private IfcRotationalStiffnessMeasure rotationalStiffnessY = null!;
    private IfcRotationalStiffnessMeasure rotationalStiffnessZ = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(linearStiffnessX, ref ds.firstAttrib);
        IfcType.DebugType(linearStiffnessY, ref ds.firstAttrib);
        IfcType.DebugType(linearStiffnessZ, ref ds.firstAttrib);
        IfcType.DebugType(rotationalStiffnessX, ref ds.firstAttrib);
        IfcType.DebugType(rotationalStiffnessY, ref ds.firstAttrib);
        IfcType.DebugType(rotationalStiffnessZ, ref ds.firstAttrib);

        // When called from IfcBoundaryNodeConditionWarping, nesting is 1 here and nothing is
        // printed, so the subclass can add its value before the ")".
        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBOUNDARYNODECONDITION";
    }

    public IfcLinearStiffnessMeasure LinearStiffnessX
    {
        get
        {
            return linearStiffnessX;
        }
    }

    public IfcLinearStiffnessMeasure LinearStiffnessY
    {
        get
        {
            return linearStiffnessY;
        }
    }

    public IfcLinearStiffnessMeasure LinearStiffnessZ
    {
        get
        {
            return linearStiffnessZ;
        }
    }

    public IfcRotationalStiffnessMeasure RotationalStiffnessX
    {
        get
        {
            return rotationalStiffnessX;
        }
    }

    public IfcRotationalStiffnessMeasure RotationalStiffnessY
    {
        get
        {
            return rotationalStiffnessY;
        }
    }

    public IfcRotationalStiffnessMeasure RotationalStiffnessZ
    {
        get
        {
            return rotationalStiffnessZ;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        // With nesting raised, IfcBoundaryCondition reads name with Komma, since six attributes
        // follow it.
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        // Any value the record leaves out stays null, because every read here is optional.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessX = new IfcLinearStiffnessMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessY = new IfcLinearStiffnessMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessZ = new IfcLinearStiffnessMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            rotationalStiffnessX = new IfcRotationalStiffnessMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            rotationalStiffnessY = new IfcRotationalStiffnessMeasure(s);

        // rotationalStiffnessZ is the last attribute here. Under IfcBoundaryNodeConditionWarping,
        // though, nesting is still 1 at this point, so it keeps Komma and the warping stiffness
        // read afterwards takes KommaParen instead.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            rotationalStiffnessZ = new IfcRotationalStiffnessMeasure(s);
    }
}

/*
 * Extends a boundary condition with six stiffness values per unit length: three linear and three
 * rotational, in the x, y and z directions. ReadStep lets IfcBoundaryCondition read the name
 * first, then reads the six values in field order. DoDebug prints them in the same order after the
 * name. Every value is optional, and one that ReadNextAttrib does not deliver stays null.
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

public class IfcBoundaryEdgeCondition : IfcBoundaryCondition
{
    /// <summary>
    /// The linear values are typed as IfcModulusOfLinearSubgradeReactionMeasure and the rotational
    /// ones below as IfcModulusOfRotationalSubgradeReactionMeasure. Each is built directly from the
    /// attribute string.
    /// </summary>
    private IfcModulusOfLinearSubgradeReactionMeasure linearStiffnessByLengthX = null!;
    private IfcModulusOfLinearSubgradeReactionMeasure linearStiffnessByLengthY = null!;
    private IfcModulusOfLinearSubgradeReactionMeasure linearStiffnessByLengthZ = null!;
    private IfcModulusOfRotationalSubgradeReactionMeasure rotationalStiffnessByLengthX = null!;
    private IfcModulusOfRotationalSubgradeReactionMeasure rotationalStiffnessByLengthY = null!;
    private IfcModulusOfRotationalSubgradeReactionMeasure rotationalStiffnessByLengthZ = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(linearStiffnessByLengthX, ref ds.firstAttrib);
        IfcType.DebugType(linearStiffnessByLengthY, ref ds.firstAttrib);
        IfcType.DebugType(linearStiffnessByLengthZ, ref ds.firstAttrib);
        IfcType.DebugType(rotationalStiffnessByLengthX, ref ds.firstAttrib);
        IfcType.DebugType(rotationalStiffnessByLengthY, ref ds.firstAttrib);
        IfcType.DebugType(rotationalStiffnessByLengthZ, ref ds.firstAttrib);

        // Prints ")" only at the outermost call, unlike the base, which ends with " ... ".
        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBOUNDARYEDGECONDITION";
    }

    public IfcModulusOfLinearSubgradeReactionMeasure LinearStiffnessByLengthX
    {
        get
        {
            return linearStiffnessByLengthX;
        }
    }

    public IfcModulusOfLinearSubgradeReactionMeasure LinearStiffnessByLengthY
    {
        get
        {
            return linearStiffnessByLengthY;
        }
    }

    public IfcModulusOfLinearSubgradeReactionMeasure LinearStiffnessByLengthZ
    {
        get
        {
            return linearStiffnessByLengthZ;
        }
    }

    public IfcModulusOfRotationalSubgradeReactionMeasure RotationalStiffnessByLengthX
    {
        get
        {
            return rotationalStiffnessByLengthX;
        }
    }

    public IfcModulusOfRotationalSubgradeReactionMeasure RotationalStiffnessByLengthY
    {
        get
        {
            return rotationalStiffnessByLengthY;
        }
    }

    public IfcModulusOfRotationalSubgradeReactionMeasure RotationalStiffnessByLengthZ
    {
        get
        {
            return rotationalStiffnessByLengthZ;
        }
    }


    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        // Raising nesting makes IfcBoundaryCondition read name with Komma, because six more
        // attributes follow. Without it, a top-level read would pass KommaParen for the name.
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        // The fields are read strictly in the order X, Y, Z, linear first and then rotational,
        // which must match the attribute order in the record. Reordering these calls would put
        // values into the wrong fields.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessByLengthX = new IfcModulusOfLinearSubgradeReactionMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessByLengthY = new IfcModulusOfLinearSubgradeReactionMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessByLengthZ = new IfcModulusOfLinearSubgradeReactionMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            rotationalStiffnessByLengthX = new IfcModulusOfRotationalSubgradeReactionMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            rotationalStiffnessByLengthY = new IfcModulusOfRotationalSubgradeReactionMeasure(s);

        // Only rotationalStiffnessByLengthZ, the sixth and last attribute, may switch to
        // KommaParen, and only when nesting is 0.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            rotationalStiffnessByLengthZ = new IfcModulusOfRotationalSubgradeReactionMeasure(s);
    }
}

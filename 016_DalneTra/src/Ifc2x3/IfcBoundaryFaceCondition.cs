/*
 * Extends a boundary condition with three linear stiffness values per unit area, in x, y and z.
 * They are read as optional attributes after the inherited name and printed after it in the same
 * order.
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

public class IfcBoundaryFaceCondition : IfcBoundaryCondition
{
    /// <summary>
    /// All three fields hold IfcModulusOfSubgradeReactionMeasure values built from the raw
    /// attribute strings.
    /// </summary>
    private IfcModulusOfSubgradeReactionMeasure linearStiffnessByAreaX = null!;
    private IfcModulusOfSubgradeReactionMeasure linearStiffnessByAreaY = null!;
    private IfcModulusOfSubgradeReactionMeasure linearStiffnessByAreaZ = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(linearStiffnessByAreaX, ref ds.firstAttrib);
        IfcType.DebugType(linearStiffnessByAreaY, ref ds.firstAttrib);
        IfcType.DebugType(linearStiffnessByAreaZ, ref ds.firstAttrib);

        // Only the outermost call closes the line with ")".
        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBOUNDARYFACECONDITION";
    }

    public IfcModulusOfSubgradeReactionMeasure LinearStiffnessByAreaX
    {
        get
        {
            return linearStiffnessByAreaX;
        }
    }

    public IfcModulusOfSubgradeReactionMeasure LinearStiffnessByAreaY
    {
        get
        {
            return linearStiffnessByAreaY;
        }
    }

    public IfcModulusOfSubgradeReactionMeasure LinearStiffnessByAreaZ
    {
        get
        {
            return linearStiffnessByAreaZ;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        // Nesting is raised so that the name read by IfcBoundaryCondition uses Komma. The
        // decrement afterwards lets this method test whether it is the outermost reader.
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        // Each value is optional, and when ReadNextAttrib returns false the field keeps its null
        // value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessByAreaX = new IfcModulusOfSubgradeReactionMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessByAreaY = new IfcModulusOfSubgradeReactionMeasure(s);

        // linearStiffnessByAreaZ is the third and last value, so it alone takes KommaParen when
        // nesting is 0.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            linearStiffnessByAreaZ = new IfcModulusOfSubgradeReactionMeasure(s);
    }
}

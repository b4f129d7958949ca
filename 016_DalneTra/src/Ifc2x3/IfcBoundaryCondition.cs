/*
 * Root of the boundary condition entities here. It reads an optional name as its only attribute
 * and prints it for debugging.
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

public class IfcBoundaryCondition : IfcEntity
{
    private IfcLabel name = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(name, ref ds.firstAttrib);

        // At the outermost level the line ends with " ... " instead of ")".
        if (ds.nesting == 0)
        {
            Console.WriteLine(" ... ");
        }
    }

    public override string TypeString()
    {
        return "IFCBOUNDARYCONDITION";
    }

    public IfcLabel Name
    {
        get
        {
            return name;
        }
    }

    /// <summary>
    /// No base ReadStep is called and nesting is left as it is, so name is the first attribute
    /// read. Subclasses raise nesting before calling this method, which keeps name on Komma.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        string s;

        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
            name = new IfcLabel(s);
    }
}

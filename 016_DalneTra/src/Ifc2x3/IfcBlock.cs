/*
 * Stores the three edge lengths of a block primitive as positive length measures. They are read
 * after the attributes of IfcCsgPrimitive3D and printed in x, y, z order after the base debug
 * output.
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

public class IfcBlock : IfcCsgPrimitive3D
{
    private IfcPositiveLengthMeasure xLength = null!;
    private IfcPositiveLengthMeasure yLength = null!;
    private IfcPositiveLengthMeasure zLength = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(xLength, ref ds.firstAttrib);
        IfcType.DebugType(yLength, ref ds.firstAttrib);
        IfcType.DebugType(zLength, ref ds.firstAttrib);

        // Only the outermost call prints ")", so subclasses can add further values first.
        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBLOCK";
    }

    public IfcPositiveLengthMeasure XLength
    {
        get
        {
            return xLength;
        }
    }
    public IfcPositiveLengthMeasure YLength
    {
        get
        {
            return yLength;
        }
    }
    public IfcPositiveLengthMeasure ZLength
    {
        get
        {
            return zLength;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        // Raising nesting around base.ReadStep keeps the base chain's last attribute on Komma,
        // because xLength, yLength and zLength still follow. The decrement afterwards restores the
        // caller's level.
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            xLength = new IfcPositiveLengthMeasure(s);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            yLength = new IfcPositiveLengthMeasure(s);

        // Only zLength, the last attribute, may take KommaParen, and only when nesting is 0, that
        // is, when ReadStep was not called from a subclass.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            zLength = new IfcPositiveLengthMeasure(s);
    }
}

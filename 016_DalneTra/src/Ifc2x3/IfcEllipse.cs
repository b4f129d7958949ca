using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

/// <summary>
/// An ellipse is a conic with two radii.
/// Attributes:
///   SemiAxis1 : IfcPositiveLengthMeasure : One of the axes defining the
///     eccentricity of the conic (along the X axis of the coordinate system
///     described by its Position attribute).
///   SemiAxis2 : IfcPositiveLengthMeasure : The second axis defining the
///     eccentricity of the conic. SemiAxis2 has to be smaller or equal to SemiAxis1
///     (the other larger value is attribute SemiAxis1). See also function IfcCorrectEllipseSemiAxes.
/// LOCAL: OK                        : (SemiAxis2 <= SemiAxis1); 
/// </summary>
public class IfcEllipse : IfcConic
{
    //Attributes
    IfcPositiveLengthMeasure semiAxis1;
    /// <summary>
    /// Both semi-axes stay null if they are absent from the record; the reader does not check the
    /// rule that SemiAxis2 is at most SemiAxis1.
    /// </summary>
    IfcPositiveLengthMeasure semiAxis2;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(semiAxis1, ref ds.firstAttrib);
        IfcType.DebugType(semiAxis2, ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELLIPSE";
    }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter d = RStepDelimiter.Komma;
        string s;
        // SemiAxis1 is always followed by a comma, because SemiAxis2 is the last attribute.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
            semiAxis1 = new (s);

        // Only SemiAxis2 can be followed by the closing parenthesis, at the outermost level.
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
            semiAxis2 = new (s);
    }

    public IfcPositiveLengthMeasure SemiAxis1 { get { return semiAxis1; } }
    public IfcPositiveLengthMeasure SemiAxis2 { get { return semiAxis2; } }


    public IfcEllipse() { }
}

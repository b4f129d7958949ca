using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// A <B><I>IfcRoundedRectangleProfileDef</I></B> is a special case of a rounded rectangle profile, which is defined within the 2D coordinate system of the profile as being axis aligned with the X and Y axes of the profile. 
/// </para>
/// </summary>
/// 
/// <example>
/// <img src="./resources/RoundedRectangleProfileDef.png" />
/// <para>
/// An IfcRoundedRectangleProfileDef is illustrated with X and Y dimensions and a corner radius.
/// The matching IfcRectangularProfileDef (without the Radius attribute) is illustrated with the dashed lines.
/// The center of the Rectangles is illustrated as well.  All may be separately transformed in a 2D sketch.
/// </para>
/// </example>
public class IfcRoundedRectangleProfileDef : IfcRectangleProfileDef
{
    //  Invariant: Radius <= 1/2 * XDim, YDim

    private IfcPositiveLengthMeasure roundingRadius;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(roundingRadius, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCROUNDEDRECTANGLEPROFILEDEF";

    public IfcPositiveLengthMeasure RoundingRadius => roundingRadius;

    /// <summary>
    /// RoundingRadius follows the rectangle's dimensions and is required; nothing checks it against
    /// half the X or Y dimension here.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string attrib))
        {
            roundingRadius = new(attrib);
        }
    }
}

}

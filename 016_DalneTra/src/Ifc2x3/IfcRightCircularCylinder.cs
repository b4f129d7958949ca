using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
/// <summary>
/// <para>
/// A <b><i>IfcRightCircularCylinder</i></b> is a solid primitive that is defined by a position
/// (placement of the profile of the cylinder), a height, and a <see cref="IfcPositiveLengthMeasure">radius</see>.
/// The right circular cylinder is a circular area (the profile of the cylinder) that was swept along its normal axis direction, a length of Height.
/// Its profile is always described within the 2D coordinate system of the cylinder, where the center of the cylinder coincides with the origin of the 2D coordinate system.
/// The "X" direction of the coordinate system runs through the center of the curved faces.
/// </para> <para>
/// There shall be a positive distance between the outer edge of the base face and the center of the profile, i.e. the Radius attribute shall be greater than 0.
/// </para>
/// </summary>
/// 
/// <example>
/// <para>
/// Radius:
/// </para> <para>
/// <img src="./resources/RightCircularCylinderRadius.png" />
/// </para> <para>
/// This figure illustrates the radius used for a right circular cylinder.
/// </para> <para>
/// Height:
/// </para> <para>
/// <img src="./resources/RightCircularCylinderHeight.png" />
/// </para> <para>
/// This figure illustrates the height used for a right circular cylinder.
/// </para> <para>
/// IfcRightCircularCylinder:
/// </para> <para>
/// <img src="./resources/RightCircularCylinder.png" />
/// </para> <para>
/// This figure illustrates the definition of a right circular cylinder.
/// The height has been exaggerated to provide a clear image.
/// </para>
/// </example>
public class IfcRightCircularCylinder : IfcCsgPrimitive3D
{
    /// <summary>
    /// Height and radius are positional: they are read in this order after the attributes of the
    /// base classes, so the field order must follow the exchange file's attribute order.
    /// </summary>
    private IfcPositiveLengthMeasure height;

    private IfcPositiveLengthMeasure radius;

    public override void DoDebug(ref DebugStruct ds)
    {
        // Raising the nesting level keeps the base class from closing the entity line, so this
        // class can append its own attributes before the closing parenthesis.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(height, ref ds.firstAttrib);
        IfcType.DebugType(radius, ref ds.firstAttrib);
        // Only the outermost class in the chain closes the debug line.
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCRIGHTCIRCULARCYLINDER";

    public IfcPositiveLengthMeasure Height => height;

    public IfcPositiveLengthMeasure Radius => radius;

    public override void ReadStep(IfcReadStruct rs)
    {
        // The base class reads its attributes first; while nesting is raised it still ends its
        // last attribute with a comma, because more attributes follow.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string next_str))
        {
            height = new(next_str);
        }

        // Only the outermost class reads the entity's last attribute, so only there does that
        // attribute end with a comma plus the closing parenthesis.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next_str))
        {
            radius = new(next_str);
        }
    }
}

}

/*
 * Reads and debug-prints the dimensions of a T-shaped profile: eight positive lengths and two
 * plane angles, following the parameterized-profile base attributes. The STEP reader is
 * positional, so the reads must stay in declaration order; swapping two would put each value in
 * the other's field. The first four values are required and the last six optional. DoDebug prints
 * them in the same order so its output lines up with the record.
 */
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcTShapeProfileDef : IfcParameterizedProfileDef
  {
    /// <summary>
    /// Each measure is assigned only when its attribute is read, so an omitted optional value
    /// leaves its field unassigned.
    /// </summary>
    private IfcPositiveLengthMeasure depth;
    private IfcPositiveLengthMeasure flangeWidth;
    private IfcPositiveLengthMeasure webThickness;
    private IfcPositiveLengthMeasure flangeThickness;
    private IfcPositiveLengthMeasure filletRadius;
    private IfcPositiveLengthMeasure flangeEdgeRadius;
    private IfcPositiveLengthMeasure webEdgeRadius;
    private IfcPlaneAngleMeasure webSlope;
    private IfcPlaneAngleMeasure flangeSlope;
    private IfcPositiveLengthMeasure centreOfGravityInY;

    /// <summary>
    /// Nesting is raised around the base call so that only this outermost call writes the final
    /// parenthesis after centreOfGravityInY.
    /// </summary>
    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(depth, ref ds.firstAttrib);
      DebugType(flangeWidth, ref ds.firstAttrib);
      DebugType(webThickness, ref ds.firstAttrib);
      DebugType(flangeThickness, ref ds.firstAttrib);
      DebugType(filletRadius, ref ds.firstAttrib);
      DebugType(flangeEdgeRadius, ref ds.firstAttrib);
      DebugType(webEdgeRadius, ref ds.firstAttrib);
      DebugType(webSlope, ref ds.firstAttrib);
      DebugType(flangeSlope, ref ds.firstAttrib);
      DebugType(centreOfGravityInY, ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCTSHAPEPROFILEDEF";
    }


    public IfcPositiveLengthMeasure Depth  { get { return depth; } }

    public IfcPositiveLengthMeasure FlangeWidth  { get { return flangeWidth; } }

    public IfcPositiveLengthMeasure WebThickness  { get { return webThickness; } }

    public IfcPositiveLengthMeasure FlangeThickness  { get { return flangeThickness; } }

    public IfcPositiveLengthMeasure FilletRadius  { get { return filletRadius; } }

    public IfcPositiveLengthMeasure FlangeEdgeRadius  { get { return flangeEdgeRadius; } }

    public IfcPositiveLengthMeasure WebEdgeRadius  { get { return webEdgeRadius; } }

    public IfcPlaneAngleMeasure WebSlope  { get { return webSlope; } }

    public IfcPlaneAngleMeasure FlangeSlope  { get { return flangeSlope; } }

    public IfcPositiveLengthMeasure CentreOfGravityInY  { get { return centreOfGravityInY; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // This Komma delimiter serves the first nine reads: each of them is followed by a comma at
      // every nesting level.
      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out string stmp)) {
        depth=new IfcPositiveLengthMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out stmp)) {
        flangeWidth=new IfcPositiveLengthMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out stmp)) {
        webThickness=new IfcPositiveLengthMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out stmp)) {
        flangeThickness=new IfcPositiveLengthMeasure(stmp);
      }
      // From filletRadius on the reads are optional. An omitted value does not stop parsing; the
      // matching field simply stays unassigned.
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        filletRadius=new IfcPositiveLengthMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        flangeEdgeRadius=new IfcPositiveLengthMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        webEdgeRadius=new IfcPositiveLengthMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        webSlope=new IfcPlaneAngleMeasure(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        flangeSlope=new IfcPlaneAngleMeasure(stmp);
      }
      // centreOfGravityInY is the last attribute, so only it may end the record. At nesting 0 a
      // closing parenthesis follows it; when this ReadStep was called from a subclass, a comma
      // follows instead.
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        centreOfGravityInY=new IfcPositiveLengthMeasure(stmp);
      }
    }

  }
}

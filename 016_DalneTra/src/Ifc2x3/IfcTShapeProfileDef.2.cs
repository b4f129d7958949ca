/*
 * Holds the ten attributes of a T-shaped profile and moves them between a STEP reader and a
 * console dump. ReadStep lets the base class read its attributes first, then reads these in
 * declaration order: four required and six optional. DoDebug prints the base attributes and then
 * these in the same order. Both methods raise their nesting counter around the base call, so only
 * the outermost, most-derived call writes or expects the closing parenthesis of the record.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTShapeProfileDef : IfcParameterizedProfileDef {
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
    /// ds.firstAttrib is passed by reference through every attribute call, the base ones included,
    /// so all the calls share one running state for the record.
    /// </summary>
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      // Raising nesting makes the base call run with a nonzero value, so under the same check used
      // below it leaves the closing parenthesis to this call.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(depth, ref ds.firstAttrib);
      Core.IfcType.DebugType(flangeWidth, ref ds.firstAttrib);
      Core.IfcType.DebugType(webThickness, ref ds.firstAttrib);
      Core.IfcType.DebugType(flangeThickness, ref ds.firstAttrib);
      Core.IfcType.DebugType(filletRadius, ref ds.firstAttrib);
      Core.IfcType.DebugType(flangeEdgeRadius, ref ds.firstAttrib);
      Core.IfcType.DebugType(webEdgeRadius, ref ds.firstAttrib);
      Core.IfcType.DebugType(webSlope, ref ds.firstAttrib);
      Core.IfcType.DebugType(flangeSlope, ref ds.firstAttrib);
      Core.IfcType.DebugType(centreOfGravityInY, ref ds.firstAttrib);
      // Only the outermost call, where nesting is back to 0, ends the record. For example, a
      // derived class calling this with nesting 1 gets these ten values printed and no ')'.
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTSHAPEPROFILEDEF";
    }

    public IfcPositiveLengthMeasure Depth { get { return depth; } }
    public IfcPositiveLengthMeasure FlangeWidth { get { return flangeWidth; } }
    public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }
    public IfcPositiveLengthMeasure FlangeThickness { get { return flangeThickness; } }
    public IfcPositiveLengthMeasure FilletRadius { get { return filletRadius; } }
    public IfcPositiveLengthMeasure FlangeEdgeRadius { get { return flangeEdgeRadius; } }
    public IfcPositiveLengthMeasure WebEdgeRadius { get { return webEdgeRadius; } }
    public IfcPlaneAngleMeasure WebSlope { get { return webSlope; } }
    public IfcPlaneAngleMeasure FlangeSlope { get { return flangeSlope; } }
    public IfcPositiveLengthMeasure CentreOfGravityInY { get { return centreOfGravityInY; } }

    /// <summary>
    /// Attributes must be read in exactly this order because STEP records are positional. Each
    /// field is assigned only when the reader reports a value, so an omitted optional attribute
    /// leaves its field unassigned.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs) {
      // The base reads the leading attributes with nesting above 0, so its last attribute is read
      // with a plain comma delimiter instead of the closing one.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      string str;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        depth = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        flangeWidth = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        webThickness = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        flangeThickness = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        filletRadius = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        flangeEdgeRadius = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        webEdgeRadius = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        webSlope = new IfcPlaneAngleMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        flangeSlope = new IfcPlaneAngleMeasure(str);
      }
      // Only centreOfGravityInY, the last attribute, may close the record, and only when no
      // derived class reads more after it; at nesting 0 the delimiter becomes KommaParen.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        centreOfGravityInY = new IfcPositiveLengthMeasure(str);
      }
    }
  }
}

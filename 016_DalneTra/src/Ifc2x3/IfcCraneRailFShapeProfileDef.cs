/*
 * Holds the nine own length values of a crane-rail F-shape profile, each a positive length
 * measure, on top of what its parameterized-profile base stores. ReadStep fills them from a STEP
 * record after the base has consumed its own attributes, and DoDebug prints them after the base's
 * output. Both go strictly from overallHeight to centreOfGravityInY, the record's attribute order,
 * so changing one sequence without the other breaks the layout. The properties only return the
 * stored values.
 */
using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcprofileresource/lexical/ifccranerailfshapeprofiledef.htm
  // ENTITY IfcCraneRailFShapeProfileDef    SUBTYPE OF (IfcParameterizedProfileDef)
  public class IfcCraneRailFShapeProfileDef : IfcParameterizedProfileDef
  {
    /// <summary>
    /// Only ReadStep sets these fields, and only when its read call returns true; otherwise a field
    /// keeps its default. radius and centreOfGravityInY are the two read as optional.
    /// </summary>
    private IfcPositiveLengthMeasure overallHeight; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure headWidth; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure radius; // : OPTIONAL IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure headDepth2; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure headDepth3; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure webThickness; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure baseDepth1; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure baseDepth2; // : IfcPositiveLengthMeasure;
    private IfcPositiveLengthMeasure centreOfGravityInY; // : OPTIONAL IfcPositiveLengthMeasure;

    /// <summary>
    /// Raising ds.nesting while the base prints stops the base from writing the closing
    /// parenthesis. The line is then closed once, after the nine own values, and only by the
    /// outermost call (nesting 0).
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      IfcType.DebugType(overallHeight, ref ds.firstAttrib);
      IfcType.DebugType(headWidth, ref ds.firstAttrib);
      IfcType.DebugType(radius, ref ds.firstAttrib);
      IfcType.DebugType(headDepth2, ref ds.firstAttrib);
      IfcType.DebugType(headDepth3, ref ds.firstAttrib);
      IfcType.DebugType(webThickness, ref ds.firstAttrib);
      IfcType.DebugType(baseDepth1, ref ds.firstAttrib);
      IfcType.DebugType(baseDepth2, ref ds.firstAttrib);
      IfcType.DebugType(centreOfGravityInY, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCCRANERAILFSHAPEPROFILEDEF"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcPositiveLengthMeasure OverallHeight { get { return overallHeight; } }
    public IfcPositiveLengthMeasure HeadWidth { get { return headWidth; } }
    public IfcPositiveLengthMeasure Radius { get { return radius; } }
    public IfcPositiveLengthMeasure HeadDepth2 { get { return headDepth2; } }
    public IfcPositiveLengthMeasure HeadDepth3 { get { return headDepth3; } }
    public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }
    public IfcPositiveLengthMeasure BaseDepth1 { get { return baseDepth1; } }
    public IfcPositiveLengthMeasure BaseDepth2 { get { return baseDepth2; } }
    public IfcPositiveLengthMeasure CentreOfGravityInY { get { return centreOfGravityInY; } }
    /// <summary>
    /// Example: an instance read directly starts at nesting 0. Its base runs at nesting 1, so every
    /// base attribute keeps Komma. The first eight own attributes also use Komma, and only
    /// centreOfGravityInY, the last, switches to KommaParen. When a subclass calls this through
    /// base.ReadStep, nesting is already 1, so all nine use Komma because the subclass's attributes
    /// still follow.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$,$,$,$,$,$,$
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string buf;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) overallHeight = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) headWidth = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out buf)) radius = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) headDepth2 = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) headDepth3 = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) webThickness = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) baseDepth1 = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) baseDepth2 = new IfcPositiveLengthMeasure(buf);
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out buf)) centreOfGravityInY = new IfcPositiveLengthMeasure(buf);
    }
  } // (typ == eType.IfcCraneRailFShapeProfileDef) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!

/*
 * A parameterized I-shape profile whose bottom and top flanges are sized separately: widths,
 * thicknesses, fillet and edge radii, and slopes. ReadStep parses twelve numeric attributes after
 * the inherited ones, turning each from STEP text into a measure type. DoDebug prints them in the
 * same order. The getters return the parsed measures directly, with no lookup in ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Text.Json;

namespace DalneTra.Ifc4
{
  public class IfcAsymmetricIShapeProfileDef : IfcParameterizedProfileDef
	{
    /// <summary>
    /// Lengths that must be positive use IfcPositiveLengthMeasure, radii use
    /// IfcNonNegativeLengthMeasure, and slopes use IfcPlaneAngleMeasure. A field whose value is
    /// absent stays null.
    /// </summary>
    private IfcPositiveLengthMeasure bottomFlangeWidth;
    private IfcPositiveLengthMeasure overallDepth;
    private IfcPositiveLengthMeasure webThickness;
    private IfcPositiveLengthMeasure bottomFlangeThickness;
    private IfcNonNegativeLengthMeasure bottomFlangeFilletRadius;
    private IfcPositiveLengthMeasure topFlangeWidth;
    private IfcPositiveLengthMeasure topFlangeThickness;
    private IfcNonNegativeLengthMeasure topFlangeFilletRadius;
    private IfcNonNegativeLengthMeasure bottomFlangeEdgeRadius;
    private IfcPlaneAngleMeasure bottomFlangeSlope;
    private IfcNonNegativeLengthMeasure topFlangeEdgeRadius;
    private IfcPlaneAngleMeasure topFlangeSlope;
    /// <summary>
    /// Prints after the base attributes and shares ds.firstAttrib so commas continue across both.
    /// The twelve calls follow the read order.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(bottomFlangeWidth, ref ds.firstAttrib);
      IfcType.DebugType(overallDepth, ref ds.firstAttrib);
      IfcType.DebugType(webThickness, ref ds.firstAttrib);
      IfcType.DebugType(bottomFlangeThickness, ref ds.firstAttrib);
      IfcType.DebugType(bottomFlangeFilletRadius, ref ds.firstAttrib);
      IfcType.DebugType(topFlangeWidth, ref ds.firstAttrib);
      IfcType.DebugType(topFlangeThickness, ref ds.firstAttrib);
      IfcType.DebugType(topFlangeFilletRadius, ref ds.firstAttrib);
      IfcType.DebugType(bottomFlangeEdgeRadius, ref ds.firstAttrib);
      IfcType.DebugType(bottomFlangeSlope, ref ds.firstAttrib);
      IfcType.DebugType(topFlangeEdgeRadius, ref ds.firstAttrib);
      IfcType.DebugType(topFlangeSlope, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCASYMMETRICISHAPEPROFILEDEF"; }
    public IfcPositiveLengthMeasure BottomFlangeWidth { get { return bottomFlangeWidth; } }
    public IfcPositiveLengthMeasure OverallDepth { get { return overallDepth; } }
    public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }
    public IfcPositiveLengthMeasure BottomFlangeThickness { get { return bottomFlangeThickness; } }
    public IfcNonNegativeLengthMeasure BottomFlangeFilletRadius { get { return bottomFlangeFilletRadius; } }
    public IfcPositiveLengthMeasure TopFlangeWidth { get { return topFlangeWidth; } }
    public IfcPositiveLengthMeasure TopFlangeThickness { get { return topFlangeThickness; } }
    public IfcNonNegativeLengthMeasure TopFlangeFilletRadius { get { return topFlangeFilletRadius; } }
    public IfcNonNegativeLengthMeasure BottomFlangeEdgeRadius { get { return bottomFlangeEdgeRadius; } }
    public IfcPlaneAngleMeasure BottomFlangeSlope { get { return bottomFlangeSlope; } }
    public IfcNonNegativeLengthMeasure TopFlangeEdgeRadius { get { return topFlangeEdgeRadius; } }
    public IfcPlaneAngleMeasure TopFlangeSlope { get { return topFlangeSlope; } }

    /// <summary>
    /// The read order must match the attribute order in the record, since each call consumes the
    /// next attribute from the shared reader.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // nesting is raised around base.ReadStep so the base reads its own last attribute with
      // Komma, not KommaParen.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      string str;

      // Bottom flange width, overall depth, web thickness and bottom flange thickness are read as
      // Required. The bottom fillet radius that follows is Optional.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, c, out str))
        bottomFlangeWidth = new IfcPositiveLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, c, out str))
        overallDepth = new IfcPositiveLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, c, out str))
        webThickness = new IfcPositiveLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, c, out str))
        bottomFlangeThickness = new IfcPositiveLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        bottomFlangeFilletRadius = new IfcNonNegativeLengthMeasure(str);
      // Top flange width is Required. The top thickness, top fillet radius, both edge radii and
      // both slopes are read as Optional and stay null when absent.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, c, out str))
        topFlangeWidth = new IfcPositiveLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        topFlangeThickness = new IfcPositiveLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        topFlangeFilletRadius = new IfcNonNegativeLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        bottomFlangeEdgeRadius = new IfcNonNegativeLengthMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        bottomFlangeSlope = new IfcPlaneAngleMeasure(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        topFlangeEdgeRadius = new IfcNonNegativeLengthMeasure(str);
      // The top flange slope is the last attribute, so it takes KommaParen at nesting 0 and Komma
      // when a subtype reads this class as its base.
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        topFlangeSlope = new IfcPlaneAngleMeasure(str);
    }
  }
}

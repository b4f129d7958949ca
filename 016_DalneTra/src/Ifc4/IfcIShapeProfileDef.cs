/*
 * Parameterized I-shape profile holding four required positive dimensions and three optional
 * measures. ReadStep parses the inherited profile attributes and then these seven in declaration
 * order, which is the order they are taken from the STEP record, and DoDebug prints them in the
 * same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcIShapeProfileDef : IfcParameterizedProfileDef
{
	private IfcPositiveLengthMeasure overallWidth;
	private IfcPositiveLengthMeasure overallDepth;
	private IfcPositiveLengthMeasure webThickness;
	private IfcPositiveLengthMeasure flangeThickness;
	/// <summary>
	/// The three nullable fields stay null when their optional STEP value is absent.
	/// </summary>
	private IfcNonNegativeLengthMeasure? filletRadius;
	private IfcNonNegativeLengthMeasure? flangeEdgeRadius;
	private IfcPlaneAngleMeasure? flangeSlope;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		IfcType.DebugType(overallWidth, ref ds.firstAttrib);
		IfcType.DebugType(overallDepth, ref ds.firstAttrib);
		IfcType.DebugType(webThickness, ref ds.firstAttrib);
		IfcType.DebugType(flangeThickness, ref ds.firstAttrib);
		IfcType.DebugType(filletRadius, ref ds.firstAttrib);
		IfcType.DebugType(flangeEdgeRadius, ref ds.firstAttrib);
		IfcType.DebugType(flangeSlope, ref ds.firstAttrib);
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCISHAPEPROFILEDEF";
	}

	public IfcPositiveLengthMeasure OverallWidth { get { return overallWidth; } }

	public IfcPositiveLengthMeasure OverallDepth { get { return overallDepth; } }

	public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }

	public IfcPositiveLengthMeasure FlangeThickness { get { return flangeThickness; } }

	public IfcNonNegativeLengthMeasure? FilletRadius { get { return filletRadius; } }

	public IfcNonNegativeLengthMeasure? FlangeEdgeRadius { get { return flangeEdgeRadius; } }

	public IfcPlaneAngleMeasure? FlangeSlope { get { return flangeSlope; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		// Raising nesting first makes the base read leave the record open for these seven
		// attributes.
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// The first six attributes are always followed by another one, so they use a plain comma
		// delimiter regardless of nesting.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string s))
			overallWidth = new(s);
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
			overallDepth = new(s);
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
			webThickness = new(s);
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
			flangeThickness = new(s);
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
			filletRadius = new(s);
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
			flangeEdgeRadius = new(s);
		// Only flangeSlope, the last attribute, may end the record: at the outermost level its
		// delimiter becomes comma-or-parenthesis, while a subclass call keeps a comma because more
		// attributes follow.
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
			flangeSlope = new(s);
	}
}

/*
 * Holds the hatching parameters of a fill area style: three entity references, a distance select
 * and an angle. They are read in that record order after the base geometry attributes. The Get
 * methods turn a stored reference into the entity it names by asking the shared database.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFillAreaStyleHatching 
public class IfcFillAreaStyleHatching : IfcGeometricRepresentationItem {
	/// <summary>
	/// Entity references are kept as IDs and resolved on demand through the Get methods.
	/// </summary>
	private IfcId hatchLineAppearance;
	private IfcHatchLineDistanceSelect startOfNextHatchLine;
	private IfcId pointOfReferenceHatchLine;
	private IfcId patternStart;
	private IfcPlaneAngleMeasure hatchLineAngle;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(hatchLineAppearance, ref ds.firstAttrib);
		DebugSelect(startOfNextHatchLine, ref ds.firstAttrib);
		DebugIfcId(pointOfReferenceHatchLine, ref ds.firstAttrib);
		DebugIfcId(patternStart, ref ds.firstAttrib);
		IfcType.DebugType(hatchLineAngle, ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFILLAREASTYLEHATCHING";
	}

	// GENERATED PROPERTY
	public IfcId HatchLineAppearance { get { return hatchLineAppearance; }}

	/// GENERATED METHOD
	public IfcCurveStyle GetHatchLineAppearance() {
		// Returns null when the reference is absent, or when the stored entity is not a curve
		// style, since as yields null on a type mismatch.
		if (hatchLineAppearance != null) { return ifcDB.GetEntity(hatchLineAppearance.DbId) as IfcCurveStyle; }
		return null;
	}

	// GENERATED PROPERTY
	public IfcHatchLineDistanceSelect StartOfNextHatchLine { get { return startOfNextHatchLine; }}

	// GENERATED PROPERTY
	public IfcId PointOfReferenceHatchLine { get { return pointOfReferenceHatchLine; }}

	/// GENERATED METHOD
	public IfcCartesianPoint GetPointOfReferenceHatchLine() {
		// Same resolution for the optional point, and null for an omitted attribute.
		if (pointOfReferenceHatchLine != null) { return ifcDB.GetEntity(pointOfReferenceHatchLine.DbId) as IfcCartesianPoint; }
		return null;
	}

	// GENERATED PROPERTY
	public IfcId PatternStart { get { return patternStart; }}

	/// GENERATED METHOD
	public IfcCartesianPoint GetPatternStart() {
		if (patternStart != null) { return ifcDB.GetEntity(patternStart.DbId) as IfcCartesianPoint; }
		return null;
	}

	// GENERATED PROPERTY
	public IfcPlaneAngleMeasure HatchLineAngle { get { return hatchLineAngle; }}

	public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		ReadNextIfcId(rs,RStepOccurrence.Required, separator, ref hatchLineAppearance);
		IfcBase baseBase;
		if (ReadNextIfcIdOrNamedType(rs,RStepOccurrence.Required, separator, out baseBase)) {
		  // The select wraps whatever was read, whether an entity reference or a typed value.
		  startOfNextHatchLine = new IfcHatchLineDistanceSelect(baseBase);
		}
		// Optional references stay null when the record omits them.
		ReadNextIfcId(rs,RStepOccurrence.Optional, separator, ref pointOfReferenceHatchLine);
		ReadNextIfcId(rs,RStepOccurrence.Optional, separator, ref patternStart);
		// The angle is the last attribute, so only here may the delimiter switch when this class
		// is outermost.
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string strAttrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, separator, out strAttrib)) {
			hatchLineAngle = new IfcPlaneAngleMeasure(strAttrib);
		}
	}

	// GENERATED METHODS
}
}

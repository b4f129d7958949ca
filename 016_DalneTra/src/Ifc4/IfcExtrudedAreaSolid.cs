/*
 * Adds an extrusion direction reference and a depth to IfcSweptAreaSolid. ReadStep raises nesting
 * for the base so the inherited attributes end with commas, then reads the required direction id
 * and the required depth, which closes the record at nesting 0. GetExtrudedDirection resolves the
 * stored id through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
public class IfcExtrudedAreaSolid : IfcSweptAreaSolid
{
// --- THIS ENTITY ---

	private IfcId					extrudedDirection;
	private IfcPositiveLengthMeasure	depth;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugIfcId(extrudedDirection,	ref ds.firstAttrib);
		IfcType.DebugType(depth,		ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTRUDEDAREASOLID"; }

// --- PROPERTIES ---

	public IfcId	ExtrudedDirection
		{ get { return extrudedDirection; } }

	/// <summary>
	/// Returns null if no id was read, or if ifcDB yields no entity or one that is not an
	/// IfcDirection.
	/// </summary>
	public IfcDirection?	GetExtrudedDirection()
	{
		if (extrudedDirection != null)
			return ifcDB.GetEntity(
				extrudedDirection.DbId)	as IfcDirection;
		return null;
	}

	public IfcPositiveLengthMeasure	Depth
		{ get { return depth; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExtrudedAreaSolid

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		IfcDirection;
	// 		IfcPositiveLengthMeasure;

		RStepDelimiter next;

		next				= RStepDelimiter.Komma;
		// The direction never ends the record, so it always takes a plain comma.
		ReadNextIfcId(rs, RStepOccurrence.Required, next, ref extrudedDirection);

		// Depth is last here, but IfcExtrudedAreaSolidTapered reads it at raised nesting, where a
		// comma follows.
		if (rs.reader.nesting	== 0)
			next			= RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Required, next, out string value))
				depth		= new IfcPositiveLengthMeasure(value);
	}
}
}

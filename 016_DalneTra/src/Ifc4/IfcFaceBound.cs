/*
 * Holds a required loop reference and an orientation flag. ReadStep raises nesting for the base,
 * then reads the loop id and the flag. The flag closes the record at nesting 0. GetBound resolves
 * the loop through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcFaceBound : IfcTopologicalRepresentationItem
{
// --- THIS ENTITY ---

	private IfcId		bound;
	private IfcBoolean	orientation;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugIfcId(bound,			ref ds.firstAttrib);
		IfcType.DebugType(orientation,	ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACEBOUND"; }

// --- PROPERTIES ---

	public IfcId		Bound
		{ get { return bound; } }

	/// <summary>
	/// Null when no id was read, or when the entity is missing or is not an IfcLoop.
	/// </summary>
	public IfcLoop?		GetBound()
	{
		if (bound != null)
			return ifcDB.GetEntity(bound.DbId) as IfcLoop;
		return null;
	}

	public IfcBoolean	Orientation
		{ get { return orientation; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFaceBound

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		IfcLoop;
	//		IfcBoolean;

		RStepDelimiter next;

		next					= RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, next, ref bound);
		// Orientation is the record's last attribute unless a subclass called this at raised
		// nesting.
		if (rs.reader.nesting	== 0)
			next				= RStepDelimiter.KommaParen;
		// Required: if the read fails, orientation stays null.
		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Required, next, out string value))
				orientation		= new IfcBoolean(value);
	}
}
}

/*
 * Adds an end profile reference to IfcExtrudedAreaSolid. The base is read at raised nesting, so
 * Depth ends with a comma, and this class then reads the end profile id as the final attribute.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
public class IfcExtrudedAreaSolidTapered : IfcExtrudedAreaSolid
{
// --- THIS ENTITY ---

	private IfcId			endSweptArea;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugIfcId(endSweptArea, ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTRUDEDAREASOLIDTAPERED"; }

// --- PROPERTIES ---

	public IfcId	EndSweptArea
		{ get { return endSweptArea; } }

	/// <summary>
	/// Null if unset, or if ifcDB returns no entity or one that is not an IfcProfileDef.
	/// </summary>
	public IfcProfileDef?	GetEndSweptArea()
	{
		if (endSweptArea != null)
			return ifcDB.GetEntity(
				endSweptArea.DbId)	as IfcProfileDef;
		return null;
	}

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExtrudedAreaSolidTapered

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		IfcProfileDef;

		RStepDelimiter next;

		next			= RStepDelimiter.Komma;
		// The end profile is the only attribute added here, so the delimiter is chosen before the
		// one read.
		if (rs.reader.nesting	== 0)
			next			= RStepDelimiter.KommaParen;
		ReadNextIfcId(rs, RStepOccurrence.Required, next, ref endSweptArea);
	}
}
}

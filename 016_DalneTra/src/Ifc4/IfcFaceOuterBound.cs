/*
 * Adds no attributes to IfcFaceBound. ReadStep calls the base without raising nesting, so
 * Orientation ends the record at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcFaceOuterBound : IfcFaceBound
{
// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACEOUTERBOUND"; }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFaceOuterBound

		base.ReadStep(rs);
	}
}
}

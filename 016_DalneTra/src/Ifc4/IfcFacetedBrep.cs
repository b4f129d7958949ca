/*
 * Adds no attributes to IfcManifoldSolidBrep and reads it at the same nesting, so its last
 * attribute closes the record at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
public class IfcFacetedBrep : IfcManifoldSolidBrep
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
		{ return "IFCFACETEDBREP"; }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFacetedBrep

		base.ReadStep(rs);
	}
}
}

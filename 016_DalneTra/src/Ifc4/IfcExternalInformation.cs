/*
 * Adds no attributes of its own. DoDebug defers to IfcEntity and prints " ... " only at the
 * outermost level. ReadStep is empty, does not call the base and consumes nothing from the reader.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExternalInformation : IfcEntity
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
			Console.WriteLine(" ... ");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTERNALINFORMATION"; }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	}
}
}

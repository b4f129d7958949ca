/*
 * Adds no attributes and only passes reading, printing and transfer to IfcSpatialElement.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExternalSpatialStructureElement : IfcSpatialElement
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
		{ return "IFCEXTERNALSPATIALSTRUCTUREELEMENT"; }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExternalSpatialStructureElement

		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts)
	{
		// When called at nesting 0 nothing is transferred. Transfer happens only from a subclass
		// that has raised nesting, such as IfcExternalSpatialElement.
		if (ts.nesting == 0)
			return;

		base.TransferData(ts);
	}
}
}

/*
 * Adds no attributes to IfcSpatialStructureElement. It owns the transfer record: only the
 * outermost TransferData opens it with EntityBegin and closes it with TransferAttached and
 * EntityEnd. Raising ts.nesting keeps the base call from acting as the outermost.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcFacility : IfcSpatialStructureElement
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
		{ return "IFCFACILITY"; }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFacility
	// SUPERTYPE OF			(ONEOF (IfcBridge
	//							| IfcBuilding
	//							| IfcMarineFacility
	//							| IfcRail
	//							| IfcRoad
	//							| IfcTunnel
	//						ANDOR IfcFacilityPart))

		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts)
	{
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		// Without this raise, base TransferData would see nesting 0.
		ts.nesting++;

		base.TransferData(ts);

		ts.nesting--;
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}

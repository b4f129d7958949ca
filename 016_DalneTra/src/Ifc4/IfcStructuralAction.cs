/*
 * Adds an optional destabilizing-load boolean to the structural activity attributes, and reads,
 * prints and transfers it after the base part.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
public class IfcStructuralAction : IfcStructuralActivity {

	IfcBoolean destabilizingLoad;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugType(destabilizingLoad, ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALACTION";
	}

	public IfcBoolean DestabilizingLoad
	{
		get {
			return this.destabilizingLoad;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;

		// The attribute is optional: when the reader reports no value, destabilizingLoad keeps its
		// earlier value.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out var sbuf))
			destabilizingLoad = new IfcBoolean(sbuf);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		// At nesting 0 nothing is begun or written, so this type contributes its attribute only
		// when a derived TransferData calls it with nesting above 0.
		if (ts.nesting == 0)
			return;		
		
		base.TransferData(ts);

		TypeTransferData(ts, destabilizingLoad, "DestabilizingLoad");
	}
	
}
}

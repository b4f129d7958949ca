/*
 * Adds no attributes to the product: it names IFCSTRUCTURALITEM records and passes reading and
 * transfer to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralItem : IfcProduct {

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
	
		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALITEM";
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		base.ReadStep(rs);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		// At nesting 0 this writes nothing, so the type is transferred only as the base of a
		// derived type.
		if (ts.nesting == 0)
			return;		
		
		base.TransferData(ts);
	}
	
}
}

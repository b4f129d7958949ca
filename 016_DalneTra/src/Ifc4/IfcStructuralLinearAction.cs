/*
 * Adds no attributes to the curve action: it names IFCSTRUCTURALLINEARACTION records and wraps the
 * base transfer in its own entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralLinearAction : IfcStructuralCurveAction {

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLINEARACTION";
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		// Nesting is not raised here, so the base picks KommaParen for its last enum and closes
		// the record itself.
		base.ReadStep(rs);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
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

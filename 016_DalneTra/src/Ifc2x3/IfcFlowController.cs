/*
 * Flow controller element with no attributes of its own. Reading and debug output are inherited,
 * and in a transfer it writes an IFCFLOWCONTROLLER record around the base attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFlowController : IfcDistributionFlowElement								// entity definition
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFLOWCONTROLLER");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep (rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if(ts.nesting == 0) { if(!ts.EntityBegin(TypeString())) return; }
			ts.nesting++; base.TransferData(ts); ts.nesting--;
			// Attached data and the record end are written only by the outermost call, after every
			// inherited attribute.
			if(ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
		}
	}
}

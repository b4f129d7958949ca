/*
 * Flow controller type base with no attributes. At the outermost level it prints ' ... ' instead
 * of closing the debug line, and it transfers nothing.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFlowControllerType : IfcDistributionFlowElementType						// entity definition
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			if(ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return ("IFCFLOWCONTROLLERTYPE");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep (rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// A direct transfer is dropped here. Only subclass calls, which arrive with nesting
			// raised, reach the base.
			if(ts.nesting == 0) return;
			base.TransferData (ts);
		}
	}
}

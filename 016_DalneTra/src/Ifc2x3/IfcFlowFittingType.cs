/*
 * Flow fitting type base with no attributes. Its debug output ends with ' ... ' at the outermost
 * level, and it transfers data only when reached from a subclass.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFlowFittingType : IfcDistributionFlowElementType						// entity definition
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
			return ("IFCFLOWFITTINGTYPE");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep (rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Nesting 0 means this entity itself is being transferred, which this class does not
			// do.
			if(ts.nesting == 0) return;
			base.TransferData (ts);
		}
	}
}

/*
 * Feature element base with no attributes. At the outermost level it prints ' ... ' instead of
 * closing the debug line, and it transfers nothing.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFeatureElement : IfcElement												// entity definition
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
			return ("IFCFEATUREELEMENT");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep (rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// When this entity is the one being transferred, the call is dropped. Only subclasses
			// pass through to the base.
			if(ts.nesting == 0) return;
			base.TransferData (ts);
		}
	}
}

/*
 * Subtraction feature with no attributes of its own. At the outermost level it ends debug output
 * with ' ... ', and it transfers data only when reached through a subclass.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFeatureElementSubtraction : IfcFeatureElement							// entity definition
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
			return ("IFCFEATUREELEMENTSUBTRACTION");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep (rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// A direct transfer of this entity returns here, so no record is opened for it.
			if(ts.nesting == 0) return;
			base.TransferData (ts);
		}
	}
}

/*
 * Adds no attributes to IfcObject. Reading defers to the base, and DoDebug ends with an ellipsis
 * at nesting zero.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcControl : IfcObject
	{

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0)
			{
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString()
		{
			return "IFCCONTROL";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Does nothing at nesting zero; the base fields are transferred only when a subclass
			// calls this at raised nesting.
			if (ts.nesting == 0) return;
			base.TransferData(ts);

		}
	}
}

/*
 * Passes reading and transfer straight through to IfcRoot and adds no attributes of its own. Its
 * TransferData does nothing unless it is called with nesting above zero.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcObjectDefinition : IfcRoot
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		
		public override string TypeString()
		{
			return "IFCOBJECTDEFINITION";
		}

		
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) return;
			base.TransferData(ts);

		}
	}
}

/*
 * Adds no attributes to a subtraction feature element. At nesting zero it opens its own transfer
 * record, lets the base classes add their attributes, then transfers attached data and closes the
 * record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcOpeningElement : IfcFeatureElementSubtraction
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCOPENINGELEMENT";
		}

		
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (ts.nesting == 0)
			{
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}

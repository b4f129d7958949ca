/*
 * Has no attributes of its own. Reading and debug output go to the base class, and transfer wraps
 * the inherited attributes in one entity named by this class's type string.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElectricalElement : IfcElement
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
			return "IFCELECTRICALELEMENT";
		} 

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
		public override void TransferData(IfcTransfer ts)
		{

			// The nesting counter is raised around the base call, because IfcElement writes
			// nothing when called at nesting 0.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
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

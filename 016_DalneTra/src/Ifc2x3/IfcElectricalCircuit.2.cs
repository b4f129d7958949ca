/*
 * Adds no attributes of its own, so it passes every STEP read, debug and transfer step straight to
 * its base class. It adds only its own type string and the entity framing.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElectricalCircuit : IfcSystem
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
			return "IFCELECTRICALCIRCUIT";
		} 

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
		public override void TransferData(IfcTransfer ts)
		{

			// Opening and closing the entity only at nesting 0 lets the base class add its
			// attributes inside this one record.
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

/*
 * Adds no attributes to the distribution flow element. It frames the inherited attributes as one
 * entity under its own type string when transferred at the top level.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcEnergyConversionDevice : IfcDistributionFlowElement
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
			return "IFCENERGYCONVERSIONDEVICE";
		} 

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
		public override void TransferData(IfcTransfer ts)
		{

			// Without raising nesting, the base class would open a second entity and then return
			// early.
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

/*
 * Adds no attributes of its own. Reading goes straight to the base class, and transfer opens and
 * closes a typed entity only when this is the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcEnergyConversionDevice : IfcDistributionFlowElement
	{

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCENERGYCONVERSIONDEVICE";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// nesting is not raised here, so the base class sees the caller's level. When this
			// type is read directly, the base class picks the closing delimiter itself.
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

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
	// public class IfcEnergyConversionDevice

}	// namespace DalneTra.Ifc4

/*
 * Adds no attributes of its own. It defers reading and debug output to its base class, and
 * forwards transfer only when called with nesting above 0.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcEnergyConversionDeviceType : IfcDistributionFlowElementType
	{

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCENERGYCONVERSIONDEVICETYPE";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// At nesting 0 this method writes nothing at all: no EntityBegin, no attributes and no
			// EntityEnd. A subclass that calls in with nesting raised gets the base attributes
			// written into its own entity.
			if (ts.nesting == 0)
				return;

				// Do data transfer.
				base.TransferData(ts);
		}
	}
	// public class IfcEnergyConversionDeviceType

}	// namespace DalneTra.Ifc4

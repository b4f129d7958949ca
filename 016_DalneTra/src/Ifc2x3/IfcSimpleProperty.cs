/*
 * Adds no attributes and passes reading and transfer through to IfcProperty.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSimpleProperty), "DalneTra.Ifc2x3.IfcSimpleProperty")]
	public class IfcSimpleProperty : IfcProperty 
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		public override string TypeString() { return "IFCSIMPLEPROPERTY"; }
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		} // ReadStep()
		public override void TransferData(IfcTransfer ts)
		{
			// At nesting zero nothing is transferred, so this type is written only as part of a
			// subclass's transfer. The base call leaves nesting as the subclass set it.
			if (ts.nesting == 0) return;
			base.TransferData(ts);
		} //TransferData()
	} // IfcSimpleProperty
} // Ifc2x3

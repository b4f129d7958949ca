/*
 * Adds no attributes to IfcElementType. Reading goes to the base class, and transfer writes
 * nothing unless a subclass calls it with nesting above zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElementComponentType : IfcElementType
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
			return "IFCELEMENTCOMPONENTTYPE";
		} 

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
		public override void TransferData(IfcTransfer ts)
		{

			// do not use EntityBegin() / EntityEnd() for subclasses
			if (ts.nesting == 0) return;
			base.TransferData(ts);
		}
	}
}

/*
 * Fastener element with no attributes of its own. It inherits reading and debug output, and in a
 * transfer it writes its own entity record around the base attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFastener : IfcElementComponent											// entity definition
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFASTENER");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep (rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// If EntityBegin returns false, the transfer stops before any attribute is added.
			if(ts.nesting == 0) { if(!ts.EntityBegin(TypeString())) return; }
			ts.nesting++; base.TransferData(ts); ts.nesting--;
			if(ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
		}
	}
}

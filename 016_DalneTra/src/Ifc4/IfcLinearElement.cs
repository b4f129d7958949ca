/*
 * Linear element product with no attributes of its own, so reading, debug output and data transfer
 * all pass through to the product base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLinearElement : IfcProduct {
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLINEARELEMENT"; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts) {
			// Only the outermost call opens the entity, and if EntityBegin declines, nothing is
			// transferred. Only that same call attaches related data and ends the entity.
			if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}


	}
}

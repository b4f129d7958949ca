/*
 * Linear positioning element that adds no attributes and relies on the positioning-element base
 * for reading, debug output and transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLinearPositioningElement : IfcPositioningElement {
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLINEARPOSITIONINGELEMENT"; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts) {
			// The nesting checks make sure the most-derived TransferData is the only one that
			// opens and closes the entity record. Attached data is added just before the record
			// ends.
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

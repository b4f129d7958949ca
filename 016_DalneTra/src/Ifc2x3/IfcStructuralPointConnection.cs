/*
 * Adds no attributes of its own to IfcStructuralConnection. Reading is passed straight to the
 * base, while debug output and transfer wrap the base call in nesting counters.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralPointConnection : IfcStructuralConnection {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALPOINTCONNECTION";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts) {
			// Only the outermost call opens the entity. If EntityBegin refuses it, nothing is
			// transferred.
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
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

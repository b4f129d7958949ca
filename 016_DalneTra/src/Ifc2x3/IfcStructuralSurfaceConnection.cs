/*
 * A surface connection entity with no attributes beyond IfcStructuralConnection. ReadStep passes
 * straight through, while debug output and transfer wrap the base call in nesting counters.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralSurfaceConnection : IfcStructuralConnection {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALSURFACECONNECTION";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Attached data and the entity end are emitted once, by the outermost call, after all
			// base attributes.
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}

}

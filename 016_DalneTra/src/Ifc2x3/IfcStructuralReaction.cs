/*
 * A reaction base type that adds no attributes; reading defers to IfcStructuralActivity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralReaction : IfcStructuralActivity {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALREACTION";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts) {
			// Transfers nothing when it is itself the outermost type. A subclass such as
			// IfcStructuralPointReaction calls in with nesting 1, so the base attributes pass
			// through.
			if (ts.nesting == 0) return;
			base.TransferData(ts);
		}

	}

}

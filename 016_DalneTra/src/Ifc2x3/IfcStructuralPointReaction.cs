using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralPointReaction : IfcStructuralReaction {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALPOINTREACTION";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			// Because nesting is now 1, IfcStructuralReaction.TransferData passes the call on
			// instead of returning early.
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}

}

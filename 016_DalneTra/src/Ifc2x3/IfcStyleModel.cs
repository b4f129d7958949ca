/*
 * A representation subtype with no attributes of its own; reading defers to IfcRepresentation.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStyleModel : IfcRepresentation {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		public override string TypeString() {
			return "IFCSTYLEMODEL";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

	}

}

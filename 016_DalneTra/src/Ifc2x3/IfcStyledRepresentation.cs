/*
 * A styled representation with no attributes beyond IfcStyleModel. Reading defers to the base, and
 * when it is the outermost type its debug output ends with a closing parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStyledRepresentation : IfcStyleModel {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTYLEDREPRESENTATION";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

	}

}

/*
 * A dimension callout with no attributes beyond IfcDraughtingCallout. Reading defers to the base,
 * and debug output closes the line only when this is the outermost type.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuredDimensionCallout : IfcDraughtingCallout {

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTUREDDIMENSIONCALLOUT";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}
	}

}

/*
 * Surface entity with no attributes of its own, so reading and debug output defer to the base
 * class.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	public class IfcSurface : IfcGeometricRepresentationItem {
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0) {
				// At top level this prints an ellipsis, not a closing parenthesis.
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString() {
			return "IFCSURFACE";
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}

	}

}

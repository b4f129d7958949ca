/*
 * Loop topology item that adds nothing to its base; debug output and STEP reading go straight to
 * the topological-representation base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLoop : IfcTopologicalRepresentationItem {
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLOOP"; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}


	}
}

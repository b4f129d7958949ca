/*
 * Adds no attributes of its own, so reading goes straight to the base.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTopologicalRepresentationItem : IfcRepresentationItem {

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// At the outermost level this class ends its debug line with " ... " rather than a
			// closing parenthesis.
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override  string TypeString() { return "IFCTOPOLOGICALREPRESENTATIONITEM"; }

		public override  void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}
	}
}

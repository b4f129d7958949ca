/*
 * A shape model with no attributes of its own, whose reading is left entirely to IfcShapeModel.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTopologyRepresentation : IfcShapeModel {

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTOPOLOGYREPRESENTATION"; }

		/// <summary>
		/// Because nesting is not raised, the base sees the same nesting level and decides for
		/// itself which delimiter closes the entity.
		/// </summary>
		public override  void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}
	}
}

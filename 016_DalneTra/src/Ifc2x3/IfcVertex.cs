/*
 * A vertex adds no attributes of its own to the base.
 */
using DalneTra.Core;
using DalneTra.Step;

using System;

namespace DalneTra.Ifc2x3
{
	public class IfcVertex : IfcTopologicalRepresentationItem
	{
		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCVERTEX"; }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is not raised here, so the base sees the same level and closes the record
			// itself when this is the outermost entity.
			base.ReadStep(rs);
		}
		#endregion
	}
}

/*
 * Intersection curve that adds no attributes to IfcSurfaceCurve and relies on the base class for
 * reading and debug output.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcIntersectionCurve : IfcSurfaceCurve
  {
		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return mTypeString;
		}

		#endregion

		#region specific attributes



		#endregion

		#region specific methods

		#endregion

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is left unchanged so the base reads the entity's final attribute with the
			// closing delimiter itself, since this class adds no attributes after it.
			base.ReadStep(rs);
		}

		public const string mTypeString = "IFCINTERSECTIONCURVE";
    public IfcIntersectionCurve() {}
  }
}

/*
 * Adds no attributes to its base. Debug printing only adds the closing parenthesis when this class
 * is outermost, and reading passes to the base without changing the nesting, so the base's last
 * attribute ends the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcRadiusDimension : IfcDimensionCurveDirectedCallout
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCRADIUSDIMENSION";
		}

		/*
		ENTITY  IfcRadiusDimension
			SUBTYPE OF(IfcDimensionCurveDirectedCallout);
		END_ENTITY;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

	}

}

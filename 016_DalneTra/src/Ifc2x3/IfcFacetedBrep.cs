/*
 * Brep solid entity with no attributes of its own, so debug printing and STEP reading are left to
 * IfcManifoldSolidBrep.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFacetedBrep : IfcManifoldSolidBrep										// entity definition
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFACETEDBREP");
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is not raised here, so the base reads its final attribute as this entity's
			// last one.
			base.ReadStep (rs);
		}
	}
}

/*
 * Adds no attributes to IfcExternalReference. ReadStep leaves nesting unchanged so the base takes
 * the closing parenthesis, and DoDebug closes only a top-level printout.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLibraryReference : IfcExternalReference
	{
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIBRARYREFERENCE";
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
}

/*
 * Defines a placement entity with no attributes. Debug output ends with " ... " at top level, and
 * ReadStep consumes nothing from the reader.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcObjectPlacement : IfcEntity
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		
		public override string TypeString()
		{
			return "IFCOBJECTPLACEMENT";
		}

		
		public override void ReadStep(IfcReadStruct rs)
		{
		}
	}
}

/*
 * Adds no attributes to a connected face set. Reading goes straight to the base class, and debug
 * output closes the record with ")" at top level.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcOpenShell : IfcConnectedFaceSet
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCOPENSHELL";
		}

		
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
}

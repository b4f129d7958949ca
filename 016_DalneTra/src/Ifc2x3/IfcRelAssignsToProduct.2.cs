/*
 * Debug printing for product assignments: inherited attributes, then RelatingProduct. Only the
 * outermost DoDebug call closes the line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToProduct : IfcRelAssigns
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(RelatingProduct, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSIGNSTOPRODUCT";
		}

	}
}

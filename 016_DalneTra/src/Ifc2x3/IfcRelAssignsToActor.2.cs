/*
 * Debug printing for actor assignments. After the inherited attributes, RelatingActor and
 * ActingRole print in record order, and only the outermost call closes the line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToActor : IfcRelAssigns
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(RelatingActor, ref ds.firstAttrib);
			DebugIfcId(ActingRole, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSIGNSTOACTOR";
		}

	}
}

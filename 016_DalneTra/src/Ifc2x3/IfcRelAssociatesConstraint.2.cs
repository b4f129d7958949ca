/*
 * Debug printing for constraint associations. After the inherited attributes, Intent prints as a
 * typed value, then RelatingConstraint as an id, and the outermost call closes the line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesConstraint : IfcRelAssociates
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(Intent, ref ds.firstAttrib);
			DebugIfcId(RelatingConstraint, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSOCIATESCONSTRAINT";
		}
	}
}

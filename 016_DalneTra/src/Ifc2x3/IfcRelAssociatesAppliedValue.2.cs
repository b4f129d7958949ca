/*
 * Debug printing for applied-value associations. RelatingAppliedValue follows the inherited
 * attributes, and a closing parenthesis ends the line only at nesting zero.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesAppliedValue : IfcRelAssociates
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(RelatingAppliedValue, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSOCIATESAPPLIEDVALUE";
		}
	}
}

/*
 * Debug printing for project order assignments, which add no attributes. Raising nesting stops the
 * base from ending the line, so this call prints the closing parenthesis.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToProjectOrder : IfcRelAssignsToControl
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSIGNSTOPROJECTORDER";
		}

	}
}

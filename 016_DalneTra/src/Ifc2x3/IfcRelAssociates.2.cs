/*
 * Debug printing for association relationships. RelatedObjects prints as a parenthesised list
 * after the inherited attributes, and only the outermost call closes the line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociates : IfcRelationship
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// The list items use their own first-item flag, kept apart from ds.firstAttrib.
			bool first = true;
			if(DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach(IfcId i in RelatedObjects) DebugIfcId(i, ref first);
				Console.Write(")");
			}

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSOCIATES";
		}

	}
}

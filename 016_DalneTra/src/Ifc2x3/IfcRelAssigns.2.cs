/*
 * Debug printing and the STEP type name for assignment relationships. Subclasses raise nesting
 * around their base call, so only the outermost DoDebug writes the line ending.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssigns : IfcRelationship
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// The list items use their own first-item flag, kept apart from ds.firstAttrib, which
			// applies to the attribute as a whole.
			bool first = true;
			if(DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach(IfcId i in RelatedObjects) DebugIfcId(i, ref first);
				Console.Write(")");
			}
			DebugEnum(RelatedObjectsType.ToString("G"), ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(" ... ");
		}

		override public string TypeString()
		{
			return "IFCRELASSIGNS";
		}

	}
}

/*
 * A load-or-result level that adds no attributes. ReadStep hands the reader to the base without
 * changing nesting. When called outermost, DoDebug writes " ... " in place of a closing
 * parenthesis.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadOrResult   6640

	public class IfcStructuralLoadOrResult : IfcStructuralLoad
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0)
			{
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADORRESULT";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
} // namespace

/*
 * A static load level that adds no attributes. ReadStep passes the reader to the base unchanged,
 * so the nesting set by a subclass carries through. DoDebug prints " ... " only when it is the
 * outermost call.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadStatic   6734

	public class IfcStructuralLoadStatic : IfcStructuralLoadOrResult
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
			return "IFCSTRUCTURALLOADSTATIC";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
} // namespace

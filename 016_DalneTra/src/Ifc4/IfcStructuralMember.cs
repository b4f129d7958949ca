/*
 * A structural member level that adds no attributes. ReadStep and DoDebug defer to the base.
 * TransferData forwards to the base only when reached from a subclass, because at nesting 0 it
 * returns before any entity is opened.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralMember   6745

	public class IfcStructuralMember : IfcStructuralItem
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
			return "IFCSTRUCTURALMEMBER";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				return; // entity not used directly
			}

			base.TransferData(ts);
		}
	}
} // namespace

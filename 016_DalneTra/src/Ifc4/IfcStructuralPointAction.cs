/*
 * A point action that adds no attributes to its structural action base. At the outermost level,
 * TransferData opens an entity under this class's type string and lets the base add its
 * attributes. It then writes attached data and ends the entity, and a false EntityBegin skips all
 * of this.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralPointAction   6724

	public class IfcStructuralPointAction : IfcStructuralAction
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALPOINTACTION";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				if (!ts.EntityBegin(TypeString()))
				{
					return; // filter condition
				}
			}

			// The nesting check ensures that TransferAttached and EntityEnd run once, after the
			// base has added its attributes.
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
} // namespace

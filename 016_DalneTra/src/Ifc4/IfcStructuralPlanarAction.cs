/*
 * A planar action that adds no attributes to its surface action base. ReadStep defers to the base,
 * and DoDebug closes the record when it is outermost. TransferData wraps the base attributes in an
 * entity named by TypeString, unless EntityBegin filters it out.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralPlanarAction   6723

	public class IfcStructuralPlanarAction : IfcStructuralSurfaceAction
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
			return "IFCSTRUCTURALPLANARACTION";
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

			// Raised nesting tells base TransferData calls they are not the outermost. As in
			// IfcStructuralLoadGroup, only a call at nesting 0 opens and ends an entity.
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

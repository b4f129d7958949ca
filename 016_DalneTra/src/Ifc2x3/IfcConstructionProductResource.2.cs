/*
 * Adds no attributes to its base. Reading defers to the base reader. TransferData opens the entity
 * only at nesting zero, transfers the base fields at raised nesting, then adds attached data and
 * closes the entity.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcConstructionProductResource : IfcConstructionResource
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
			return "IFCCONSTRUCTIONPRODUCTRESOURCE";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Returning on a false EntityBegin leaves nothing opened, so EntityEnd is not called.
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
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
}

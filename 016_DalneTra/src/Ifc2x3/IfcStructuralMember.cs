/*
 * Adds no attributes to the structural item. Reading passes straight through, and export happens
 * only as part of a subtype's data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralMember : IfcStructuralItem
{
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		if (ds.nesting == 0)
		{
			System.Console.WriteLine(" ... ");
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
		// At top level nothing is begun or written, so an instance of exactly this type produces
		// no exported entity.
		if (ts.nesting == 0)
		{
			return;
		}
		base.TransferData(ts);
	}


} // class IfcStructuralMember
} // namespace DalneTra.Ifc2x3

/*
 * Represents a group entity that adds no attributes of its own, so debug printing, STEP reading
 * and transfer each defer to IfcObject and add only the outermost-call bookkeeping.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcGroup : IfcObject
{
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCGROUP";
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		ts.nesting += 1;
		base.TransferData(ts);
		ts.nesting -= 1;
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

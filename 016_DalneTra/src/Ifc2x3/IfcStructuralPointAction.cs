/*
 * A structural action at a point with no attributes of its own. It reads through the base and
 * prints and exports only inherited data. When it is the outermost call, it also closes the debug
 * line and the exported entity.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralPointAction : IfcStructuralAction
{
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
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
		if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())){ return; }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (ts.nesting == 0)
		{
			this.TransferAttached(ts);
			ts.EntityEnd();
		}
	}

} // class IfcStructuralPointAction
} // namespace DalneTra.Ifc2x3

/*
 * Adds no attributes to the element: reading passes straight through, debug output ends with " ...
 * " at the top level, and export runs only when a subclass calls in with nesting above zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElementComponent : IfcElement
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }
    public override string TypeString() => "IFCELEMENTCOMPONENT";
	public override void ReadStep(IfcReadStruct rs)
	{
		base.ReadStep(rs);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if (ts.nesting == 0)
			return;
		base.TransferData(ts);
	}
}

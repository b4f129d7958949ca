/*
 * Adds no attributes to the element type: ReadStep only delegates, DoDebug ends with " ... " at
 * the top level, and TransferData does work only when a subclass calls it with nesting raised.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElementComponentType : IfcElementType
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }
    public override string TypeString() => "IFCELEMENTCOMPONENTTYPE";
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

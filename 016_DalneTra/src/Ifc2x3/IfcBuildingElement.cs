/*
 * Adds no attributes of its own. Reading and debugging forward to the base, a top-level debug
 * print ends with an ellipsis, and TransferData does nothing unless a subclass calls it as its
 * base.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingElement : IfcElement {

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    
    public override String TypeString() { return ("IFCBUILDINGELEMENT"); }
    public override void ReadStep(IfcReadStruct rs) {

        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts) {
         if (ts.nesting == 0) return;

         base.TransferData(ts);
    }
}

}

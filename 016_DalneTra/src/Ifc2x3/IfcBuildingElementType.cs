/*
 * Adds no attributes of its own. Reading and debugging only forward to the base, with an ellipsis
 * closing a top-level debug line, and TransferData produces output only when a subclass calls it
 * as part of its own chain.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingElementType : IfcElementType {

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    
    public override String TypeString() { return ("IFCBUILDINGELEMENTTYPE"); }
    public override void ReadStep(IfcReadStruct rs) {

        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts) {
         if (ts.nesting == 0) return;

         base.TransferData(ts);
    }
}

}

/*
 * A building element layer with no attributes of its own. Every method only forwards to the base;
 * a direct debug print ends in an ellipsis, and a direct transfer returns without output.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingElementComponent : IfcBuildingElement {

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    
    public override String TypeString() { return ("IFCBUILDINGELEMENTCOMPONENT"); }
    public override void ReadStep(IfcReadStruct rs) {

        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts) {
         if (ts.nesting == 0) return;

         base.TransferData(ts);
    }
}

}

/*
 * A building element part with no attributes of its own. Unlike its two base types, it closes its
 * debug line with a parenthesis and opens and ends its own transfer entity at the top level, so
 * the inherited attributes are written through the chain of base TransferData calls.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingElementPart : IfcBuildingElementComponent {

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBUILDINGELEMENTPART"); }
    public override void ReadStep(IfcReadStruct rs) {

        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts) {
        if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}

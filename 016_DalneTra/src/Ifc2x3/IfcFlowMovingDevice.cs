/*
 * Adds no attributes of its own, so each path defers to the inherited ones. At top level, debug
 * printing ends with ")" and transfer opens the entity, adds attached data and closes it.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowMovingDevice; Ifc2x3. **/
    public class IfcFlowMovingDevice : IfcDistributionFlowElement {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCFLOWMOVINGDEVICE";
        }

        public override void ReadStep(IfcReadStruct rs) {
            // With no own attributes, the nesting counter is not raised, so the base reads the
            // final attribute and closes the record itself.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // At top level a false EntityBegin skips the whole entity, including attached data.
            if ((ts.nesting==0)&&(!ts.EntityBegin(TypeString()))) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting==0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    } // IfcFlowMovingDevice
}

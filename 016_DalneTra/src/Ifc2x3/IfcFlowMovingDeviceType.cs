/*
 * Adds no attributes, so reading and debug printing go to the base class. At top level, debug
 * output ends with " ... " and transfer does nothing.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowMovingDeviceType; Ifc2x3. **/
    public class IfcFlowMovingDeviceType : IfcDistributionFlowElementType {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The top-level debug line ends with " ... " rather than a closing parenthesis.
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCFLOWMOVINGDEVICETYPE";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // At nesting 0 nothing is transferred; only as the base of another entity's transfer
            // does it pass on to the inherited attributes.
            if (ts.nesting==0) return;
            base.TransferData(ts);
        }
    } // IfcFlowMovingDeviceType
}

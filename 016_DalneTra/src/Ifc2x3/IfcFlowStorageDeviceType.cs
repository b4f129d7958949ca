/*
 * Adds no attributes and defers reading and debug printing to the base. At top level, the debug
 * line ends with " ... " and transfer is skipped entirely.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowStorageDeviceType; Ifc2x3. **/
    public class IfcFlowStorageDeviceType : IfcDistributionFlowElementType {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Top-level debug output closes with " ... ".
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCFLOWSTORAGEDEVICETYPE";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // Nothing is transferred at nesting 0; from a subclass, nesting is above 0 and the
            // base attributes go through.
            if (ts.nesting==0) return;
            base.TransferData(ts);
        }
    } // IfcFlowStorageDeviceType
}

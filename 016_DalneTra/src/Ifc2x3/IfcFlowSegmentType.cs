/*
 * Adds no attributes of its own and defers reading and debug printing to the base. At top level,
 * debug output ends with " ... " and TransferData returns without transferring anything.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowSegmentType; Ifc2x3. **/
    public class IfcFlowSegmentType : IfcDistributionFlowElementType {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Top-level debug output ends with " ... ".
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCFLOWSEGMENTTYPE";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // Returns at top level, so the inherited attributes are transferred only when a
            // subclass calls this as its base.
            if (ts.nesting==0) return;
            base.TransferData(ts);
        }
    } // IfcFlowSegmentType
}

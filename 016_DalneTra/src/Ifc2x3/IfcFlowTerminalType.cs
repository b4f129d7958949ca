/*
 * Adds no attributes, and reading and debug printing go straight to the base. At top level the
 * debug line ends with " ... " and TransferData returns at once.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowTerminalType; Ifc2x3. **/
    public class IfcFlowTerminalType : IfcDistributionFlowElementType {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The top-level debug line is finished with " ... ".
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCFLOWTERMINALTYPE";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // At top level it returns without transferring; nested under a subclass, it transfers
            // the inherited attributes.
            if (ts.nesting==0) return;
            base.TransferData(ts);
        }
    } // IfcFlowTerminalType
}

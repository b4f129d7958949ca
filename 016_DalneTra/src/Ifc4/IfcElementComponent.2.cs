/*
 * Represents an element component that adds no attributes, so every pass defers to IfcElement.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElementComponent
   //  SUBTYPE OF (IfcElement);
   //END_ENTITY;
    public class IfcElementComponent : IfcElement {

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString() => "IFCELEMENTCOMPONENT";

        public override void ReadStep(IfcReadStruct rs) {
            // The nesting counter is not raised here, so when this class is outermost IfcElement
            // sees nesting zero and reads Tag as the last attribute.
            base.ReadStep(rs);
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // At nesting zero it returns without transferring, just like IfcElement.
            if (ts.nesting == 0) {
                return;
            }

            base.TransferData(ts);
        } // TransferData
    } // class IfcElementComponent
} // namespace DalneTra.Ifc4

/*
 * Represents an element component type that adds no attributes, so every pass defers to
 * IfcElementType.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElementComponentType
   //  SUBTYPE OF (IfcElementType);
   //END_ENTITY;
    public class IfcElementComponentType : IfcElementType {

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString() => "IFCELEMENTCOMPONENTTYPE";

        public override void ReadStep(IfcReadStruct rs) {
            // No nesting change, so the base sees the caller's nesting level and reads the
            // record's last attribute itself when this class is outermost.
            base.ReadStep(rs);
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // At nesting zero the method returns, so nothing is transferred for a standalone
            // instance.
            if (ts.nesting == 0) {
                return;
            }

            base.TransferData(ts);
        } // TransferData
    } // class IfcElementComponentType
} // namespace DalneTra.Ifc4

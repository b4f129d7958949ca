/*
 * Adds no attributes to the fastener type. ReadStep and DoDebug defer to the base, and
 * TransferData only wraps the base transfer in the entity's begin and end.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMechanicalFastenerType : IfcFastenerType {
        
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMECHANICALFASTENERTYPE";
        }
        
        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }
        
        /// <summary>
        /// At nesting 0 the entity is begun under this type's name, so the transfer is labelled
        /// IFCMECHANICALFASTENERTYPE while every attribute comes from the base. If EntityBegin
        /// returns false, the call ends.
        /// </summary>
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) return;
            }
        	ts.nesting++;
            base.TransferData(ts);
        	ts.nesting--;
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        public IfcMechanicalFastenerType() {
        }
    }
}

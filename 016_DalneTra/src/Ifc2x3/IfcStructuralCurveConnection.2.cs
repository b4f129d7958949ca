/*
 * Gives the curve connection its own STEP type name and wraps the inherited connection data into a
 * complete entity for debug output and transfer, adding no attributes.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.3.2 Definitions of types 

    // HISTORY New entity in IFC Release 2.0
    //
    // IfcStructuralCurveConnection = ENTITY
    //    SUBTYPE OF IfcStructuralConnection;
    //  END_ENTITY;

    public class IfcStructuralCurveConnection : IfcStructuralConnection {
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Only the outermost call closes the printed record with ")"; the bases, called with
            // nesting raised, leave it open.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALCURVECONNECTION";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // The abstract IfcStructuralConnection and IfcStructuralItem bases return at nesting
            // 0, so they contribute data only when reached from here with nesting raised after
            // this type has opened the entity.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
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

/*
 * Adds no attributes of its own, so reading, debug printing and transfer defer to the inherited
 * control attributes. The outermost call prints ")" or opens the transferred entity, adds attached
 * data and ends it.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFurnitureStandard; Ifc2x3. **/
    public class IfcFurnitureStandard : IfcControl {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCFURNITURESTANDARD";
        }

        public override void ReadStep(IfcReadStruct rs) {
            // The base reads at the same nesting and so closes the record on its last attribute.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts) {
            // EntityBegin is called only at nesting 0; a false result drops the whole entity.
            if ((ts.nesting==0)&&(!ts.EntityBegin(TypeString()))) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting==0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    } // IfcFurnitureStandard
}

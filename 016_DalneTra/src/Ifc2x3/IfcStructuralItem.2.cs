using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.8.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0
    // IfcStructuralItem = ABSTRACT SUPERTYPE OF(ONEOF(IfcStructuralMember, IfcStructuralConnection))
    //  SUBTYPE OF IfcProduct;
    //  END_ENTITY; -- IfcStructuralItem

    public class IfcStructuralItem : IfcProduct {
        /// <summary>
        /// Abstract supertype: no attributes of its own, just passes the debug output through to
        /// IfcProduct.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALITEM";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Never exports on its own at nesting zero; only a subclass calling with raised nesting
        /// gets the IfcProduct attributes.
        /// </summary>
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }
    }
}

/*
 * Carries no attributes of its own: ReadStep reads nothing and skips the base, and DoDebug ends an
 * outermost print with " ... ".
 */
using System;

using DalneTra.Core;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRepresentationItem : IfcEntity {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override String TypeString() {
            return "IFCREPRESENTATIONITEM";
        }

        public override void ReadStep(IfcReadStruct rs) {
        }
    }
}

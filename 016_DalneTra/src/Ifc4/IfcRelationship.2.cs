/*
 * Adds no attributes to IfcRoot. ReadStep passes straight through to the base, and DoDebug ends an
 * outermost print with " ... " instead of a closing parenthesis.
 */
using System;

using DalneTra.Core;

namespace DalneTra.Ifc4 // Schema 'IFC4'
{
    public class IfcRelationship : IfcRoot {
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override String TypeString() {
            return "IFCRELATIONSHIP";
        }

        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }
    }
}

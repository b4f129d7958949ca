/*
 * Adds no attributes of its own. Reading passes straight to IfcRoot, and debugging lets the base
 * print before ending an outermost record with " ... ". Transfer writes nothing when called at
 * nesting zero and only forwards to the base when a subclass calls it.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcObjectDefinition : IfcRoot {
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) {
                System.Console.WriteLine(" ... ");
            }
        }
        public override string TypeString() { return ("IFCOBJECTDEFINITION"); }
        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0) {
                return;
            }
            base.TransferData(ts);
        }
    }
}

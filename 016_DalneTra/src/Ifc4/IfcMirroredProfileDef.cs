/*
 * Adds no attributes of its own to the derived profile definition. ReadStep calls the base without
 * raising nesting, so the base's final attribute also closes this record.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcMirroredProfileDef : IfcDerivedProfileDef {
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString() { return ("IFCMIRROREDPROFILEDEF"); }
        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }
    }
}

/*
 * Adds no attributes of its own. ReadStep defers wholly to the base reader, and DoDebug prints the
 * base attributes and then closes the line.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcLoop : IfcTopologicalRepresentationItem {
        
        
        /// <summary>
        /// The base prints one level deeper, so it leaves the closing ')' to this method.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCLOOP";
        }
        
        public override void ReadStep(IfcReadStruct rs) {
            // Nesting is not raised here, so the base chooses its closing delimiter as if it were
            // the outermost reader.
            base.ReadStep(rs);
        }
        public IfcLoop() {
        }
    }
}

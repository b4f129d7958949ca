/*
 * Extends the solid-model reader with one required reference, Outer, to a closed shell. ReadStep
 * reads the base attributes first and then this id. GetOuter resolves the id through the entity
 * database and returns null when the id is absent or the entity is not an IfcClosedShell.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcManifoldSolidBrep : IfcSolidModel {
        
        private IfcId outer;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Outer
            DebugIfcId(outer, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        
        public override string TypeString() {
            return "IFCMANIFOLDSOLIDBREP";
        }
        
        public IfcId Outer {
            get { return outer; }
        }
        public IfcClosedShell GetOuter()
        {
            if (outer != null) {
                return ifcDB.GetEntity(outer.DbId) as IfcClosedShell;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Raising nesting while the base reads makes the base end its last attribute on a
            // plain comma. Outer is the only attribute of its own, so it takes the closing
            // delimiter once nesting is back to 0.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref outer);
        }
        public IfcManifoldSolidBrep() {
        }
    }
}

/*
 * Holds an ordered list of material ids read from a single parenthesised list attribute. DoDebug
 * prints the ids inside their own parentheses. No method here resolves the ids to entities.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialList : IfcEntity {
        
        private ListOf_IfcMaterial_1_n materials;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Materials
            bool first = true;
            if (DebugListOpen(Materials, ref ds.firstAttrib)) {
                foreach (IfcId item in Materials) {
                    DebugIfcId(item, ref first);
                }
                Console.Write(")");
            }
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIALLIST";
        }
        
        public ListOf_IfcMaterial_1_n Materials {
            get { return materials; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The list is the only attribute, so its end delimiter is set before reading. At
            // nesting 0, ReadListEnd must also find the record's closing parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                materials = new ListOf_IfcMaterial_1_n();
                bool more = false;
                while (!more) {
                    IfcId entId;
                    // Each id is read with the comma-or-paren delimiter because any id may be
                    // last. An id that is not returned is not added, and the loop stops once more
                    // is set to true.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out entId, ref more)) {
                        materials.Add(entId);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
        public IfcMaterialList() {
        }
    }
}

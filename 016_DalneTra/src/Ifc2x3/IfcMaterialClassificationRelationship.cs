/*
 * Links a set of classification notations to one material. ReadStep reads the set as a
 * parenthesised list whose items may be entity ids or named typed values, wraps each item as an
 * IfcClassificationNotationSelect, and then reads the material id. GetClassifiedMaterial resolves
 * that id through the entity database. DoDebug prints the list and the id in the same order.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialClassificationRelationship : IfcEntity {
        
        private SetOf_IfcClassificationNotationSelect_1_n materialClassifications;
        private IfcId classifiedMaterial;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // MaterialClassifications
            bool first = true;
            // Items and the list's closing ')' are printed only when DebugListOpen returns true.
            // The local first flag handles separators between items, apart from ds.firstAttrib.
            if (DebugListOpen(MaterialClassifications, ref ds.firstAttrib)) {
                foreach (IfcClassificationNotationSelect item in MaterialClassifications) {
                    DebugSelect(item, ref first);
                }
                Console.Write(")");
            }
            // ClassifiedMaterial
            DebugIfcId(classifiedMaterial, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIALCLASSIFICATIONRELATIONSHIP";
        }
        
        public SetOf_IfcClassificationNotationSelect_1_n MaterialClassifications {
            get { return materialClassifications; }
        }
        public IfcId ClassifiedMaterial {
            get { return classifiedMaterial; }
        }
        public IfcMaterial GetClassifiedMaterial()
        {
            if (classifiedMaterial != null) {
                return ifcDB.GetEntity(classifiedMaterial.DbId) as IfcMaterial;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The set is created as soon as the list begins, before any item is read, so an empty
            // list still yields a non-null set. If ReadListBegin returns false, the field stays
            // null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                materialClassifications = new SetOf_IfcClassificationNotationSelect_1_n();
                bool more = false;
                while (!more) {
                    IfcBase entId;
                    // Items use the comma-or-paren delimiter because any item may be the last in
                    // the list. An item the call does not return is skipped, and the loop ends
                    // once the call sets more to true.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out entId, ref more)) {
                        materialClassifications.Add(new IfcClassificationNotationSelect(entId));
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            // The delimiter switches only after the list, so the list end takes a plain comma and
            // the material id may close the record.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref classifiedMaterial);
        }
        public IfcMaterialClassificationRelationship() {
        }
    }
}

/*
 * Holds a relationship that references a set of products in one spatial element. Unlike the nests
 * relation, the collection comes first in the record and the single relating id comes last. The
 * set and the id stay unresolved until GetRelatingStructure looks the structure up in ifcDB.
 */
using System;
using System.Collections.Generic;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRelReferencedInSpatialStructure : IfcRelConnects { // IFCRELREFERENCEDINSPATIALSTRUCTURE
        private SetOf_IfcProduct_1_n relatedElements;
        private IfcId relatingStructure;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            Boolean first = true;
            // Follows the read order: the set is printed before the relating structure, matching
            // the attribute order of the record.
            if (DebugListOpen(RelatedElements, ref ds.firstAttrib)) { // IfcProduct
                foreach (IfcId r in (IEnumerable<IfcId>)RelatedElements) DebugIfcId(r, ref first);
                Console.Write(")");
            }
            DebugIfcId(relatingStructure, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELREFERENCEDINSPATIALSTRUCTURE";
        }

        public SetOf_IfcProduct_1_n RelatedElements { get { return relatedElements; } }

        public IfcId RelatingStructure { get { return relatingStructure; } }

        public IfcSpatialElement GetRelatingStructure() {
            return (relatingStructure == null) ? null : ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialElement;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // The set is not the last attribute, so its list always ends with Komma. If
            // ReadListBegin returns false, relatedElements stays null. Otherwise each optional
            // item is read until ReadIfcId sets finished.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedElements = new SetOf_IfcProduct_1_n();
                Boolean finished = false;
                while (!finished) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId rval, ref finished))
                        relatedElements.Add(rval);
                }
                rs.reader.ReadListEnd(delim);
            }

            // relatingStructure is the final attribute, so it takes KommaParen when this class is
            // the outermost reader.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingStructure);
        }
    }
}

/*
 * Holds one nesting relationship: a single relating object reference and a list of related object
 * references. Both are kept as ids and are resolved through ifcDB only when asked for. ReadStep
 * and DoDebug share one pattern: each raises a nesting counter around the base call, so only the
 * outermost, most-derived class closes the record. That class uses KommaParen when reading, and a
 * closing parenthesis and newline when printing.
 */
using System;
using System.Collections.Generic;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 // Schema 'IFC4'
{
    public class IfcRelNests : IfcRelDecomposes { // IFCRELNESTS
        private IfcId relatingObject;
        private ListOf_IfcObjectDefinition_1_n relatedObjects;

        /// <summary>
        /// Prints the base attributes, then the relating id, then the related ids in parentheses.
        /// The local first keeps the separator state of the list items apart from the record's
        /// attribute separator.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingObject, ref ds.firstAttrib);
            Boolean first = true;
            if (DebugListOpen(RelatedObjects, ref ds.firstAttrib)) { // IfcObjectDefinition
                foreach (IfcId r in (IEnumerable<IfcId>)RelatedObjects) DebugIfcId(r, ref first);
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELNESTS";
        }

        public IfcId RelatingObject { get { return relatingObject; } }

        public IfcObjectDefinition GetRelatingObject() {
            return (relatingObject == null) ? null : ifcDB.GetEntity(relatingObject.DbId) as IfcObjectDefinition;
        }

        public ListOf_IfcObjectDefinition_1_n RelatedObjects { get { return relatedObjects; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingObject);

            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The list is the last attribute, so it closes with KommaParen only at nesting 0.
            // Items are read as optional until ReadIfcId sets finished, and only ids actually read
            // are added. If ReadListBegin returns false, relatedObjects stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedObjects = new ListOf_IfcObjectDefinition_1_n();
                Boolean finished = false;
                while (!finished) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId rval, ref finished))
                        relatedObjects.Add(rval);
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}

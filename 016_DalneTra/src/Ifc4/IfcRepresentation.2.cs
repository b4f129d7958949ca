/*
 * Holds a representation: a required context reference, two optional labels and a set of
 * representation item ids. It derives directly from IfcEntity. Its ReadStep neither calls the base
 * nor raises the nesting counter, so reading starts at the context id. A caller that raises the
 * counter first gets Komma after the items set. DoDebug ends an outermost print with " ... "
 * rather than a closing parenthesis.
 */
using System;
using System.Collections.Generic;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRepresentation : IfcEntity {
        private IfcId contextOfItems;
        private IfcLabel representationIdentifier; // OPTIONAL
        private IfcLabel representationType; // OPTIONAL
        private SetOf_IfcRepresentationItem_1_n items;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(contextOfItems, ref ds.firstAttrib);
            IfcType.DebugType(representationIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(representationType, ref ds.firstAttrib);
            Boolean first = true;
            if (DebugListOpen(Items, ref ds.firstAttrib)) { // IfcRepresentationItem
                foreach (IfcId r in (IEnumerable<IfcId>)Items) DebugIfcId(r, ref first);
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override String TypeString() {
            return "IFCREPRESENTATION";
        }

        public IfcId ContextOfItems { get { return contextOfItems; } }

        /// <summary>
        /// Returns null when no context id was read or when the stored entity is not an
        /// IfcRepresentationContext.
        /// </summary>
        public IfcRepresentationContext GetContextOfItems() {
            return (contextOfItems == null) ? null : ifcDB.GetEntity(contextOfItems.DbId) as IfcRepresentationContext;
        }

        public IfcLabel RepresentationIdentifier { get { return representationIdentifier; } }

        public IfcLabel RepresentationType { get { return representationType; } }

        public SetOf_IfcRepresentationItem_1_n Items { get { return items; } }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref contextOfItems);

            // Absent optional labels leave representationIdentifier and representationType null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string rval))
                representationIdentifier = new IfcLabel(rval);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rval))
                representationType = new IfcLabel(rval);

            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The items set is last, so its end takes KommaParen at nesting 0. Items are added
            // only when ReadIfcId returns true, and the set stays null if ReadListBegin fails.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                items = new SetOf_IfcRepresentationItem_1_n();
                Boolean finished = false;
                while (!finished) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId itemId, ref finished))
                        items.Add(itemId);
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}

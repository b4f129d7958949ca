/*
 * Holds an opening cut into an element, storing the element id and the opening id. Besides reading
 * and printing them, it registers the opening on the element during Prepare. Prepare depends on
 * the element already being in ifcDB, because it calls a method on the entity looked up by id.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRelVoidsElement : IfcRelDecomposes { // IFCRELVOIDSELEMENT
        private IfcId relatingBuildingElement;
        private IfcId relatedOpeningElement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
            DebugIfcId(relatedOpeningElement, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELVOIDSELEMENT";
        }

        public IfcId RelatingBuildingElement { get { return relatingBuildingElement; } }

        public IfcElement GetRelatingBuildingElement() {
            return (relatingBuildingElement == null) ? null : ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement;
        }

        public IfcId RelatedOpeningElement { get { return relatedOpeningElement; } }

        public IfcFeatureElementSubtraction GetRelatedOpeningElement() {
            return (relatedOpeningElement == null) ? null : ifcDB.GetEntity(relatedOpeningElement.DbId) as IfcFeatureElementSubtraction;
        }

        /// <summary>
        /// Passes the stored opening id, not a resolved entity, to AddToAttachedOpenings. Nothing
        /// happens when no relating element id was read.
        /// </summary>
        public override void Prepare(IfcPrepareStruct ps) {
            if (relatingBuildingElement != null)
                ifcDB.GetEntity(relatingBuildingElement.DbId).AddToAttachedOpenings(relatedOpeningElement);
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingBuildingElement);

            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The opening id is the last attribute, so it alone takes KommaParen at nesting 0.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedOpeningElement);
        }
    }
}

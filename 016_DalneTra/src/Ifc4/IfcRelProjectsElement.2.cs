/*
 * Links one element to one feature element addition, stored as two ids that are looked up in ifcDB
 * only when the typed getters are called. ReadStep and DoDebug raise the reader or debug nesting
 * counter around the base call. The base classes therefore leave the record open, and this class
 * ends it when it is outermost.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRelProjectsElement : IfcRelDecomposes { // IFCRELPROJECTSELEMENT
        private IfcId relatingElement;
        private IfcId relatedFeatureElement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedFeatureElement, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELPROJECTSELEMENT";
        }

        public IfcId RelatingElement { get { return relatingElement; } }

        public IfcElement GetRelatingElement() {
            return (relatingElement == null) ? null : ifcDB.GetEntity(relatingElement.DbId) as IfcElement;
        }

        public IfcId RelatedFeatureElement { get { return relatedFeatureElement; } }

        /// <summary>
        /// Returns null both when no id was read and when the stored entity is not an
        /// IfcFeatureElementAddition, since the cast uses as.
        /// </summary>
        public IfcFeatureElementAddition GetRelatedFeatureElement() {
            return (relatedFeatureElement == null) ? null : ifcDB.GetEntity(relatedFeatureElement.DbId) as IfcFeatureElementAddition;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingElement);

            // relatedFeatureElement is the final attribute, so it alone switches to KommaParen
            // when no subclass reading is in progress.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedFeatureElement);
        }
    }
}

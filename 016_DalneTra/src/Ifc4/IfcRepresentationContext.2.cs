/*
 * Holds a representation context with two optional labels. They are read directly after the record
 * start, since ReadStep does not call the base class. The second label is the last attribute, so
 * it closes with KommaParen unless a caller has raised the nesting counter.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRepresentationContext : IfcEntity {
        private IfcLabel contextIdentifier; // OPTIONAL
        private IfcLabel contextType; // OPTIONAL

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(contextIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(contextType, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override String TypeString() {
            return "IFCREPRESENTATIONCONTEXT";
        }

        public IfcLabel ContextIdentifier { get { return contextIdentifier; } }

        public IfcLabel ContextType { get { return contextType; } }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;

            // A missing label leaves its field null, and the matching property then returns null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string rval))
                contextIdentifier = new IfcLabel(rval);

            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rval))
                contextType = new IfcLabel(rval);
        }
    }
}

/*
 * Holds a representation map that pairs a placement origin, read as an IfcAxis2Placement select,
 * with a reference to the mapped IfcRepresentation. ReadStep reads only these two attributes and
 * does not call the base class. Only the mapped representation id can be resolved through ifcDB by
 * a getter.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRepresentationMap : IfcEntity {
        private IfcAxis2Placement mappingOrigin;
        private IfcId mappedRepresentation;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(mappingOrigin, ref ds.firstAttrib);
            DebugIfcId(mappedRepresentation, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCREPRESENTATIONMAP";
        }

        public IfcAxis2Placement MappingOrigin { get { return mappingOrigin; } }

        public IfcId MappedRepresentation { get { return mappedRepresentation; } }

        public IfcRepresentation GetMappedRepresentation() {
            return (mappedRepresentation == null) ? null : ifcDB.GetEntity(mappedRepresentation.DbId) as IfcRepresentation;
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The origin may be an id or a named type value. It is wrapped only when the read
            // succeeds; otherwise mappingOrigin stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase rval))
                mappingOrigin = new IfcAxis2Placement(rval);
            // The mapped representation is the last attribute, so it takes KommaParen at nesting
            // 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref mappedRepresentation);
        }
    }
}

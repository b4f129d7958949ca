/*
 * Holds the boundary between a space and a building element. It stores a select value for the
 * space side, an element reference, optional connection geometry and two required enums. It is
 * also the base read by the 1st and 2nd level boundary classes, so its final enum closes with
 * KommaParen only when no subclass has raised the reader nesting counter. For example, when a 2nd
 * level boundary is read, this ReadStep runs at nesting 2 and ends with Komma, leaving the record
 * open for the subclasses.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 // Schema 'IFC4'
{
    public class IfcRelSpaceBoundary : IfcRelConnects { // IFCRELSPACEBOUNDARY
        private IfcSpaceBoundarySelect relatingSpace;
        private IfcId relatedBuildingElement;
        private IfcId connectionGeometry;
        private IfcPhysicalOrVirtualEnum physicalOrVirtualBoundary;
        private IfcInternalOrExternalEnum internalOrExternalBoundary;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(relatingSpace, ref ds.firstAttrib);
            DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
            DebugIfcId(connectionGeometry, ref ds.firstAttrib);
            DebugEnum(physicalOrVirtualBoundary.ToString("G"), ref ds.firstAttrib);
            DebugEnum(internalOrExternalBoundary.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELSPACEBOUNDARY";
        }

        public IfcSpaceBoundarySelect RelatingSpace { get { return relatingSpace; } }

        public IfcId RelatedBuildingElement { get { return relatedBuildingElement; } } // IfcElement

        public IfcElement GetRelatedBuildingElement() {
            return (relatedBuildingElement == null) ? null : ifcDB.GetEntity(relatedBuildingElement.DbId) as IfcElement;
        }

        public IfcId ConnectionGeometry { get { return connectionGeometry; } }

        public IfcConnectionGeometry GetConnectionGeometry() {
            return (connectionGeometry == null) ? null : ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry;
        }

        public IfcPhysicalOrVirtualEnum PhysicalOrVirtualBoundary { get { return physicalOrVirtualBoundary; } }

        public IfcInternalOrExternalEnum InternalOrExternalBoundary { get { return internalOrExternalBoundary; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // The space side may be an id or a named type value, so it is read into IfcBase and
            // wrapped in IfcSpaceBoundarySelect. If the read fails, relatingSpace stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase rval))
                relatingSpace = new IfcSpaceBoundarySelect(rval);
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedBuildingElement);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref connectionGeometry);
            // A required enum whose text fails Enum.TryParse leaves the field at its default value
            // instead of raising an error. The same holds for the second enum below.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse(s, out physicalOrVirtualBoundary);

            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s))
                Enum.TryParse(s, out internalOrExternalBoundary);
        }
    }
}

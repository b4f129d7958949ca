/*
 * Adds a referenced direction and a length to the inherited swept-surface attributes, reading them
 * after the base attributes and printing them after the base debug output. The reference is stored
 * as an id and resolved through the entity database only on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceOfLinearExtrusion
    public class IfcSurfaceOfLinearExtrusion : IfcSweptSurface {

        private IfcId extrudedDirection;
        private IfcLengthMeasure depth;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(extrudedDirection, ref ds.firstAttrib);
            IfcType.DebugType(depth, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACEOFLINEAREXTRUSION";
        }

        public IfcId ExtrudedDirection {
            get { return extrudedDirection; }
        }

        public IfcDirection GetExtrudedDirection() {
            // A missing id and an entity of another type both give null, the latter through the as
            // cast.
            if (extrudedDirection != null)
                return ifcDB.GetEntity(extrudedDirection.DbId) as Ifc4.IfcDirection;
            return null;
        }

        public IfcLengthMeasure Depth {
            get { return depth; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref extrudedDirection);
            // For a standalone record (nesting 0 here), the direction is read with Komma and the
            // depth with KommaParen; when a subclass calls this, nesting is 1 and the depth keeps
            // Komma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string stringValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out stringValue)) {
                depth = new IfcLengthMeasure(stringValue);
            }
        } 
    }
}

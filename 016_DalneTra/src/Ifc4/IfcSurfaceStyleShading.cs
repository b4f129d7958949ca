/*
 * Adds a required colour reference and an optional normalised ratio to the inherited presentation
 * attributes, and is the base that the rendering style extends. The colour is kept as an id and
 * resolved through the entity database on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceStyleShading
    public class IfcSurfaceStyleShading : IfcPresentationItem {

        private IfcId surfaceColour;
        private IfcNormalisedRatioMeasure transparency;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(surfaceColour, ref ds.firstAttrib);
            IfcType.DebugType(transparency, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACESTYLESHADING";
        }

        public IfcId SurfaceColour {
            get { return surfaceColour; }
        }

        /// <summary>
        /// Null when no id was read or the entity found is not an RGB colour.
        /// </summary>
        public IfcColourRgb GetSurfaceColour() {
            if (surfaceColour != null)
                return ifcDB.GetEntity(surfaceColour.DbId) as Ifc4.IfcColourRgb;
            return null;
        }

        public IfcNormalisedRatioMeasure Transparency {
            get { return transparency; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref surfaceColour);
            // Transparency is last; at nesting 0 it ends the record, but when the rendering
            // subclass is reading, nesting is 1 and it keeps Komma so more attributes can follow.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string stringValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out stringValue)) {
                transparency = new IfcNormalisedRatioMeasure(stringValue);
            }
        } 
    }
}

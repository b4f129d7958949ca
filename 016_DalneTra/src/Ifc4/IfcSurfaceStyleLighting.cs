/*
 * Adds four required colour references to the inherited presentation attributes. They are stored
 * as ids, read in a fixed order after the base attributes and printed in the same order; each is
 * resolved to a colour entity only when its getter is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceStyleLighting
    public class IfcSurfaceStyleLighting : IfcPresentationItem {

        /// <summary>
        /// The four ids follow the record's attribute order, which ReadStep and DoDebug must both
        /// keep.
        /// </summary>
        private IfcId diffuseTransmissionColour;
        private IfcId diffuseReflectionColour;
        private IfcId transmissionColour;
        private IfcId reflectanceColour;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(diffuseTransmissionColour, ref ds.firstAttrib);
            DebugIfcId(diffuseReflectionColour, ref ds.firstAttrib);
            DebugIfcId(transmissionColour, ref ds.firstAttrib);
            DebugIfcId(reflectanceColour, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACESTYLELIGHTING";
        }

        public IfcId DiffuseTransmissionColour {
            get { return diffuseTransmissionColour; }
        }

        /// <summary>
        /// Looks the id up in the entity database and returns null if the id was never read or the
        /// entity there is not an RGB colour. The other three getters work the same way.
        /// </summary>
        public IfcColourRgb GetDiffuseTransmissionColour() {
            if (diffuseTransmissionColour != null)
                return ifcDB.GetEntity(diffuseTransmissionColour.DbId) as Ifc4.IfcColourRgb;
            return null;
        }

        public IfcId DiffuseReflectionColour {
            get { return diffuseReflectionColour; }
        }

        public IfcColourRgb GetDiffuseReflectionColour() {
            if (diffuseReflectionColour != null)
                return ifcDB.GetEntity(diffuseReflectionColour.DbId) as Ifc4.IfcColourRgb;
            return null;
        }

        public IfcId TransmissionColour {
            get { return transmissionColour; }
        }

        public IfcColourRgb GetTransmissionColour() {
            if (transmissionColour != null)
                return ifcDB.GetEntity(transmissionColour.DbId) as Ifc4.IfcColourRgb;
            return null;
        }

        public IfcId ReflectanceColour {
            get { return reflectanceColour; }
        }

        public IfcColourRgb GetReflectanceColour() {
            if (reflectanceColour != null)
                return ifcDB.GetEntity(reflectanceColour.DbId) as Ifc4.IfcColourRgb;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The first three references are never last in the record, so they always use the
            // plain comma delimiter.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref diffuseTransmissionColour);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref diffuseReflectionColour);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref transmissionColour);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // Only the fourth reference sees KommaParen, and only when this class is the
            // outermost; under a subclass, nesting is 1 and it keeps Komma so the subclass can
            // read on.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref reflectanceColour);
        } 
    }
}

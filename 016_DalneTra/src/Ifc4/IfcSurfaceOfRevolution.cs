/*
 * Adds one referenced axis placement to the inherited swept-surface attributes; it is read after
 * the base ones and resolved through the entity database on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceOfRevolution
    public class IfcSurfaceOfRevolution : IfcSweptSurface {

        private IfcId axisPosition;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(axisPosition, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACEOFREVOLUTION";
        }

        public IfcId AxisPosition {
            get { return axisPosition; }
        }

        /// <summary>
        /// Null when no id was read or the stored entity is not an axis placement.
        /// </summary>
        public IfcAxis1Placement GetAxisPosition() {
            if (axisPosition != null)
                return ifcDB.GetEntity(axisPosition.DbId) as Ifc4.IfcAxis1Placement;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The delimiter is chosen before the read because this single attribute is also the
            // last one; at nesting 0 it must take the closing parenthesis too.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref axisPosition);
        } 
    }
}

/*
 * Adds a required profile reference and an optional placement reference to the inherited
 * solid-model attributes. Both are stored as ids and resolved through the entity database on
 * request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSweptAreaSolid
    public class IfcSweptAreaSolid : IfcSolidModel {

        private IfcId sweptArea;
        private IfcId position;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(sweptArea, ref ds.firstAttrib);
            DebugIfcId(position, ref ds.firstAttrib);
            // At nesting 0, the line ends with " ... " instead of a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
         }

        public override string TypeString() {
            return "IFCSWEPTAREASOLID";
        }

        public IfcId SweptArea {
            get { return sweptArea; }
        }

        /// <summary>
        /// Null when no id was read or the entity found is not a profile definition.
        /// </summary>
        public IfcProfileDef GetSweptArea() {
            if (sweptArea != null)
                return ifcDB.GetEntity(sweptArea.DbId) as Ifc4.IfcProfileDef;
            return null;
        }

        public IfcId Position {
            get { return position; }
        }

        public IfcAxis2Placement3D GetPosition() {
            if (position != null)
                return ifcDB.GetEntity(position.DbId) as Ifc4.IfcAxis2Placement3D;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref sweptArea);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // The placement is last; a standalone record reads it with KommaParen, while a
            // subclass arriving with nesting 1 keeps Komma and reads its own attributes next.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref position);
        } 
    }
}

/*
 * Keeps the optional predefined-type enum of an electric time control for debug printing, STEP
 * reading and transfer. Each method runs the base first with the nesting counter raised, so base
 * attributes are processed earlier and only the top-level call closes the debug line or ends the
 * entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricTimeControl
   //  SUBTYPE OF (IfcFlowController);
   //  PredefinedType : OPTIONAL IfcElectricTimeControlTypeEnum;
   //END_ENTITY;
    public class IfcElectricTimeControl : IfcFlowController {
        /// <summary>
        /// Stays zero when the attribute is absent or when Enum.TryParse rejects its text.
        /// </summary>
        private IfcElectricTimeControlTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELECTRICTIMECONTROL";

        public IfcElectricTimeControlTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // The last attribute at nesting zero is followed by the list's closing parenthesis, so
            // the delimiter must accept it.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // Top-level transfer begins the entity; a refusal from EntityBegin ends the call
            // before any attribute is added.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet on, a zero value is skipped.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricTimeControl
} // namespace DalneTra.Ifc4

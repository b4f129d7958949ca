/*
 * Keeps the required predefined-type enum of an electric time control type for debug printing,
 * STEP reading and transfer. Each method runs the base first under a raised nesting counter, so
 * inherited attributes come first, and only the call at nesting zero prints the closing
 * parenthesis or calls TransferAttached and EntityEnd.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricTimeControlType
   //  SUBTYPE OF (IfcFlowControllerType);
   //  PredefinedType : IfcElectricTimeControlTypeEnum;
   //END_ENTITY;
    public class IfcElectricTimeControlType : IfcFlowControllerType {
        /// <summary>
        /// Zero before reading; Enum.TryParse writes zero when the text matches no member.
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

        public override string TypeString() => "IFCELECTRICTIMECONTROLTYPE";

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
            // The outermost class reads the record's last attribute, whose delimiter also closes
            // the list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            // Read as Required; the field changes only when the reader returns true.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A zero value is added unless the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // class IfcElectricTimeControlType
} // namespace DalneTra.Ifc4

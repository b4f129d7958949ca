/*
 * Stores the required predefined-type enum of a distribution board type and handles debug output,
 * STEP reading and transfer for it. Every method calls its base with the nesting counter raised,
 * so base attributes are handled first and the closing step (closing parenthesis, TransferAttached
 * and EntityEnd) happens only at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricDistributionBoardType
   //  SUBTYPE OF (IfcFlowControllerType);
   //  PredefinedType : IfcElectricDistributionBoardTypeEnum;
   //END_ENTITY;
    public class IfcElectricDistributionBoardType : IfcFlowControllerType {
        /// <summary>
        /// Zero until ReadStep assigns it, and reset to zero by Enum.TryParse when the text matches
        /// no member.
        /// </summary>
        private IfcElectricDistributionBoardTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELECTRICDISTRIBUTIONBOARDTYPE";

        public IfcElectricDistributionBoardTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // With nesting zero this is the last attribute of the record, so its delimiter
            // includes the closing parenthesis; under a subtype the plain comma leaves room for
            // more.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            // Read as Required, yet the field is untouched if the reader still returns false.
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

            // With IgnoreEnumsNotSet on, a zero value is not added.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // class IfcElectricDistributionBoardType
} // namespace DalneTra.Ifc4

/*
 * Carries the required predefined-type enum of an electric motor type through debug printing, STEP
 * reading and transfer. Every method calls the base first at a raised nesting level, so base
 * attributes are handled before this one and the closing steps belong to the call at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricMotorType
   //  SUBTYPE OF (IfcEnergyConversionDeviceType);
   //  PredefinedType : IfcElectricMotorTypeEnum;
   //END_ENTITY;
    public class IfcElectricMotorType : IfcEnergyConversionDeviceType {
        /// <summary>
        /// Zero until ReadStep sets it; an unparsable text also yields zero through Enum.TryParse.
        /// </summary>
        private IfcElectricMotorTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELECTRICMOTORTYPE";

        public IfcElectricMotorTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // Only the outermost class reaches the last attribute, so only it uses the delimiter
            // that closes the list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            // Required occurrence, but a false return leaves the field unchanged.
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

            // Zero is omitted only if the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricMotorType
} // namespace DalneTra.Ifc4

/*
 * Carries the optional predefined-type enum of an electric motor through debug printing, STEP
 * reading and transfer. In each method the base class runs first with the nesting counter raised,
 * so inherited attributes precede this one, and finishing work happens only where nesting is zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricMotor
   //  SUBTYPE OF (IfcEnergyConversionDevice);
   //  PredefinedType : OPTIONAL IfcElectricMotorTypeEnum;
   //END_ENTITY;
    public class IfcElectricMotor : IfcEnergyConversionDevice {
        /// <summary>
        /// Left at zero if the attribute is omitted, and set to zero by Enum.TryParse when the text
        /// matches nothing.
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

        public override string TypeString() => "IFCELECTRICMOTOR";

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
            // At nesting zero this is the record's last attribute, so the delimiter must also eat
            // the closing parenthesis.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // The entity is begun only at the top level; if EntityBegin declines, the method
            // returns before the base adds anything.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            // Attached data follows all attributes and is sent just before the entity ends.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricMotor
} // namespace DalneTra.Ifc4

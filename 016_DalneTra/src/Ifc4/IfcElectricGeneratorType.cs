/*
 * Holds the required predefined-type enum of an electric generator type for debug printing, STEP
 * reading and transfer. The base class runs first under a raised nesting level in each method, so
 * the inherited attributes come first and only the outermost call adds the closing parenthesis or
 * calls TransferAttached and EntityEnd.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricGeneratorType
   //  SUBTYPE OF (IfcEnergyConversionDeviceType);
   //  PredefinedType : IfcElectricGeneratorTypeEnum;
   //END_ENTITY;
    public class IfcElectricGeneratorType : IfcEnergyConversionDeviceType {
        /// <summary>
        /// Zero before reading, and set to zero again by Enum.TryParse for text that matches no
        /// member.
        /// </summary>
        private IfcElectricGeneratorTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELECTRICGENERATORTYPE";

        public IfcElectricGeneratorTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // The outermost class reads the final attribute, whose delimiter is the
            // comma-or-closing-parenthesis form.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            // Required occurrence; the field is assigned only when the reader returns true.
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

            // A zero value is left out only when IgnoreEnumsNotSet is on.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricGeneratorType
} // namespace DalneTra.Ifc4

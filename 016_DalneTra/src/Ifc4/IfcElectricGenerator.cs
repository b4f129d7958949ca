/*
 * Holds the optional predefined-type enum of an electric generator and carries it through debug
 * printing, STEP reading and transfer. Each method delegates to the base class first with the
 * nesting counter raised, so base attributes are handled earlier and only the top-level call
 * closes the debug line or ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricGenerator
   //  SUBTYPE OF (IfcEnergyConversionDevice);
   //  PredefinedType : OPTIONAL IfcElectricGeneratorTypeEnum;
   //END_ENTITY;
    public class IfcElectricGenerator : IfcEnergyConversionDevice {
        /// <summary>
        /// Zero when the attribute is missing or when Enum.TryParse finds no matching member.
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

        public override string TypeString() => "IFCELECTRICGENERATOR";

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
            // Nesting zero means no subtype will read further, so the delimiter must also close
            // the attribute list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // A refused EntityBegin at the top level stops the transfer before any attribute is
            // added.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // When the target ignores unset enums, a zero value is not sent.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricGenerator
} // namespace DalneTra.Ifc4

/*
 * Keeps the required predefined-type enum of an electric flow storage device type and handles its
 * debug output, STEP reading and transfer. The base class always runs first under a raised nesting
 * counter, so inherited attributes are processed before this one and the finishing steps happen
 * only at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricFlowStorageDeviceType
   //  SUBTYPE OF (IfcFlowStorageDeviceType);
   //  PredefinedType : IfcElectricFlowStorageDeviceTypeEnum;
   //END_ENTITY;
    public class IfcElectricFlowStorageDeviceType : IfcFlowStorageDeviceType {
        /// <summary>
        /// Holds zero until read; Enum.TryParse also leaves zero for text that matches no member.
        /// </summary>
        private IfcElectricFlowStorageDeviceTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELECTRICFLOWSTORAGEDEVICETYPE";

        public IfcElectricFlowStorageDeviceTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // As the last attribute at nesting zero, it is read with the delimiter that also
            // consumes the list's closing parenthesis.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            // The occurrence is Required here; a false return still leaves the field as it was.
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

            // Skipped only when IgnoreEnumsNotSet is on and the value is still zero.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricFlowStorageDeviceType
} // namespace DalneTra.Ifc4

/*
 * Keeps the optional predefined-type enum of an electric flow storage device and passes it through
 * debug printing, STEP reading and data transfer. Each override lets the base class run first at a
 * raised nesting level, so base attributes precede this one and only the top-level call finishes
 * the record or ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricFlowStorageDevice
   //  SUBTYPE OF (IfcFlowStorageDevice);
   //  PredefinedType : OPTIONAL IfcElectricFlowStorageDeviceTypeEnum;
   //END_ENTITY;
    public class IfcElectricFlowStorageDevice : IfcFlowStorageDevice {
        /// <summary>
        /// Default zero stands for "not set"; it remains when the attribute is omitted or its text
        /// fails Enum.TryParse.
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

        public override string TypeString() => "IFCELECTRICFLOWSTORAGEDEVICE";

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
            // The outermost class owns the record's last attribute, so only it expects a
            // comma-or-parenthesis delimiter that closes the list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // EntityBegin is asked only at the top level; a refusal skips the whole entity, base
            // attributes included.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            // TransferAttached and EntityEnd run once, from the outermost class, after every
            // attribute has been added.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricFlowStorageDevice
} // namespace DalneTra.Ifc4

/*
 * Stores the optional predefined-type enum of a distribution board and carries it through three
 * passes: debug printing, reading from a STEP record, and transfer to an IfcTransfer target. Each
 * pass runs the base class first with the nesting counter raised, so inherited attributes come
 * before this one, and only the call at nesting zero closes the debug line or the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElectricDistributionBoard
   //  SUBTYPE OF (IfcFlowController);
   //  PredefinedType : OPTIONAL IfcElectricDistributionBoardTypeEnum;
   //END_ENTITY;
    public class IfcElectricDistributionBoard : IfcFlowController {
        /// <summary>
        /// Keeps the enum's zero value when the attribute is absent, and Enum.TryParse also writes
        /// zero when the text does not match a member.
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

        public override string TypeString() => "IFCELECTRICDISTRIBUTIONBOARD";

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
            // Only the outermost class reads the final attribute, so only then must the delimiter
            // also take the closing parenthesis of the attribute list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            // At the top level the entity is opened first; if EntityBegin refuses, nothing is
            // sent, not even the base attributes.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A zero value is dropped only when the target asks to ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData

    } // class IfcElectricDistributionBoard
} // namespace DalneTra.Ifc4

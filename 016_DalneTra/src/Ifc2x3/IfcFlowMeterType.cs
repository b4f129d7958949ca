/*
 * Holds the predefined type enum of a flow meter type and moves it through debug printing, STEP
 * reading and transfer. In every path the inherited attributes come first, with the nesting
 * counter raised so that only the outermost call closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowMeterType; Ifc2x3. **/
    public class IfcFlowMeterType : IfcFlowControllerType {
        private IfcFlowMeterTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCFLOWMETERTYPE";
        }

        public IfcFlowMeterTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter close=RStepDelimiter.Komma;
            // KommaParen is chosen only at nesting 0, where this enum is the last value before the
            // record's closing parenthesis; nested under a subclass it is followed by more
            // attributes, so Komma stays.
            if (rs.reader.nesting==0) close=RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required,close,out string strEnum)) {
                // The boolean from TryParse is ignored, so unparsable text yields the enum's
                // default value.
                Enum.TryParse<IfcFlowMeterTypeEnum>(strEnum,out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts) {
            if ((ts.nesting==0)&&(!ts.EntityBegin(TypeString()))) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Written unless unset enums are to be ignored and the value equals not_set.
            if ((!ts.IgnoreEnumsNotSet())||(predefinedType!=IfcFlowMeterTypeEnum.not_set)) ts.AddEnum("PredefinedType",predefinedType.ToString("G"));
            if (ts.nesting==0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    } // IfcFlowMeterType
}

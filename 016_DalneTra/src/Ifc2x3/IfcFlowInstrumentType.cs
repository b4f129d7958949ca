/*
 * Holds the predefined type enum of a flow instrument type and carries it along three paths:
 * printing a debug line, reading it from a STEP record, and passing it to a transfer target. Each
 * path raises a nesting counter around the base call, so the inherited attributes are handled
 * first and only the outermost call opens or closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFlowInstrumentType; Ifc2x3. **/
    public class IfcFlowInstrumentType : IfcDistributionControlElementType {
        private IfcFlowInstrumentTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCFLOWINSTRUMENTTYPE";
        }

        public IfcFlowInstrumentTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter close=RStepDelimiter.Komma;
            // Only the outermost class reads the record's last attribute up to the closing
            // parenthesis. Read directly, nesting is back to 0 here and KommaParen is used; when a
            // subclass calls this as its base, nesting stays 1 and Komma is used.
            if (rs.reader.nesting==0) close=RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required,close,out string strEnum)) {
                // The TryParse result is not checked, so a failed parse leaves predefinedType at
                // the enum's default value.
                Enum.TryParse<IfcFlowInstrumentTypeEnum>(strEnum,out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts) {
            if ((ts.nesting==0)&&(!ts.EntityBegin(TypeString()))) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is left out only when the target ignores unset enums and the value is
            // not_set.
            if ((!ts.IgnoreEnumsNotSet())||(predefinedType!=IfcFlowInstrumentTypeEnum.not_set)) ts.AddEnum("PredefinedType",predefinedType.ToString("G"));
            if (ts.nesting==0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    } // IfcFlowInstrumentType
}

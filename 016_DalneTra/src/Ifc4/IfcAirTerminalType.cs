/*
 * Adds a required predefined-type enum to the flow terminal type it extends. Every override runs
 * the base first under a raised nesting counter, so predefinedType is read, printed and
 * transferred after all inherited attributes, and only the outermost level ends the record.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAirTerminalType : IfcFlowTerminalType
    {
        private IfcAirTerminalTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Keeping the base at nesting 1 or more stops it from printing the closing
            // parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCAIRTERMINALTYPE"; }
        public IfcAirTerminalTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            String attrib;
            // With KommaParen at nesting 0, this read ends the record; TryParse failure sets
            // predefinedType to 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse<IfcAirTerminalTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A 0 value is left out only when IgnoreEnumsNotSet returns true.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data is sent once, before the entity is closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

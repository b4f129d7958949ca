/*
 * Adds the waste-terminal predefined-type enum to the IfcFlowTerminalType data under the record
 * name IFCWASTETERMINALTYPE, sharing the enum type with IfcWasteTerminal. Debug, read and transfer
 * each run the base at nesting plus one, then the enum. Base attributes thus come first, and the
 * record is closed once, by the nesting-zero call.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcWasteTerminalType : IfcFlowTerminalType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override String TypeString()
        {
            return "IFCWASTETERMINALTYPE";
        }


        private IfcWasteTerminalTypeEnum predefinedType;
        public IfcWasteTerminalTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            // Required occurrence; a token that names no member makes TryParse set the field to 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out String val))
                Enum.TryParse<IfcWasteTerminalTypeEnum>(val, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 counts as unset and is omitted when the transfer ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

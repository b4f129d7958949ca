/*
 * Adds a waste-terminal predefined-type enum to the IfcFlowTerminal data under the record name
 * IFCWASTETERMINAL. Each operation first runs the base with the nesting counter raised, so the
 * base neither prints the closing parenthesis nor begins or ends a transfer entity. It then
 * handles the enum, and the outermost call does those closing steps.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcWasteTerminal : IfcFlowTerminal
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
            return "IFCWASTETERMINAL";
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

            // Optional; if nothing is read the field keeps its value, and an unmatched name
            // becomes 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out String val))
                Enum.TryParse<IfcWasteTerminalTypeEnum>(val, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());

            if (ts.nesting == 0)
            {
                // Attached data goes out after the attributes and before the entity is ended.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

/*
 * Handles the IFCWASTETERMINALTYPE record: a required predefined-type enum follows the flow
 * terminal type attributes read by the base, and a read-only property exposes it. Debug, read and
 * transfer each raise the nesting counter around the base call. That leaves the outermost call
 * alone to print the final parenthesis, use KommaParen, and call TransferAttached and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcWasteTerminalType : IfcFlowTerminalType
    {
        private IfcWasteTerminalTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCWASTETERMINALTYPE"; }

        public IfcWasteTerminalTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

            // Even though the value is Required, a false return only leaves the field at its
            // default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumStr))
                Enum.TryParse(enumStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Skipped only when the target ignores unset enums and the value equals the default
            // member.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}

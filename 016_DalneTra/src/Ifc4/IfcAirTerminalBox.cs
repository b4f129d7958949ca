/*
 * Adds an optional predefined-type enum to the flow controller it extends. Each override runs the
 * base first under a raised nesting counter and then handles predefinedType, so only the outermost
 * call opens, ends and closes the record.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAirTerminalBox : IfcFlowController
    {
        private IfcAirTerminalBoxTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCAIRTERMINALBOX"; }
        public IfcAirTerminalBoxTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Inside the base, nesting is at least 1, so its last attribute keeps a plain Komma.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            String attrib;
            // An unparsable name leaves predefinedType at 0, which the transfer below may then
            // skip.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib)) Enum.TryParse<IfcAirTerminalBoxTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // Opening happens only at the outermost level; a false result returns at once.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data goes out after all attributes, just before EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

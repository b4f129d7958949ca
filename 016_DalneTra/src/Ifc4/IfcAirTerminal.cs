/*
 * Adds an optional predefined-type enum to the flow terminal it extends. Reading, printing and
 * transfer each run the base first with nesting raised by one and then handle predefinedType, so
 * it always trails the inherited attributes.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAirTerminal : IfcFlowTerminal
    {
        private IfcAirTerminalTypeEnum predefinedType;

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

        public override String TypeString() { return "IFCAIRTERMINAL"; }
        public IfcAirTerminalTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // The raise keeps the base on the Komma delimiter; KommaParen is chosen below only at
            // nesting 0.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            String attrib;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib)) Enum.TryParse<IfcAirTerminalTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // A false EntityBegin stops the transfer with nothing written.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Skipped only when IgnoreEnumsNotSet is true and the value is 0; otherwise added
            // under "PredefinedType".
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

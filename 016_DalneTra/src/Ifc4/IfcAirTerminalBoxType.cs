/*
 * Adds a required predefined-type enum to the flow controller type it extends. Read, debug and
 * transfer each defer first to the base under a raised nesting counter and then handle
 * predefinedType as the final attribute.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAirTerminalBoxType : IfcFlowControllerType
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

        public override String TypeString() { return "IFCAIRTERMINALBOXTYPE"; }
        public IfcAirTerminalBoxTypeEnum PredefinedType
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
            // Required here; a name that parses to no member still leaves predefinedType at 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse<IfcAirTerminalBoxTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // When EntityBegin refuses the type name, the method returns before any base data
                // is sent.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // For example, IgnoreEnumsNotSet true and predefinedType 0 add nothing, and
            // IgnoreEnumsNotSet false adds the 0 member's name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Only the outermost call sends attached data and ends the entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

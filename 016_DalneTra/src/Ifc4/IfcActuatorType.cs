/*
 * Adds a required predefined-type enum to the control element type it extends. Each override first
 * runs the base under a raised nesting counter and then handles predefinedType, so the enum always
 * comes last when reading, printing and transferring.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcActuatorType : IfcDistributionControlElementType
    {
        private IfcActuatorTypeEnum predefinedType;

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

        public override String TypeString() { return "IFCACTUATORTYPE"; }
        public IfcActuatorTypeEnum PredefinedType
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
            // Unlike the occurrence class, this read passes Required; text that parses to no
            // member leaves predefinedType at 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse<IfcActuatorTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // At the outermost level the entity is opened here, and a false result skips the
                // whole transfer.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // For example, predefinedType 0 with IgnoreEnumsNotSet true adds nothing; any nonzero
            // value is added as its "G" name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data is sent and the entity closed only once, by the outermost call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

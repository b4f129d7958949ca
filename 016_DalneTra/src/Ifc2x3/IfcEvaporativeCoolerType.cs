/*
 * Evaporative cooler types add one predefined type enum to the energy conversion device type.
 * Reading, debug output and transfer each handle the base first with nesting raised, then this
 * enum as the last attribute.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcEvaporativeCoolerType : IfcEnergyConversionDeviceType
    {
        /// <summary>
        /// Zero means the enum was never read or failed to parse.
        /// </summary>
        private IfcEvaporativeCoolerTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCEVAPORATIVECOOLERTYPE";
        }

        public IfcEvaporativeCoolerTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The enum is the sole and final attribute, so its delimiter is chosen before reading.
            // At nesting 0 it may close the record's parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string attrValue;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrValue))
            {
                // An unparsable value makes TryParse store zero, the same as never set.
                Enum.TryParse<IfcEvaporativeCoolerTypeEnum>(attrValue, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // This class must open the record itself, because the base type's TransferData does
            // nothing at nesting 0. With nesting raised to 1, the base forwards to its own base.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A zero enum is skipped only when the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

/*
 * Adds the vibration-isolator predefined-type enum to the IfcElementComponentType data under the
 * record name IFCVIBRATIONISOLATORTYPE. Each operation runs the base first with the nesting
 * counter one higher, which keeps the base from closing the record, then appends the enum. The
 * call at nesting zero writes the closing parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVibrationIsolatorType : IfcElementComponentType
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
            return "IFCVIBRATIONISOLATORTYPE";
        }


        private IfcVibrationIsolatorTypeEnum predefinedType;
        public IfcVibrationIsolatorTypeEnum PredefinedType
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

            // Required here, while IfcVibrationIsolator reads the same enum as optional; a failed
            // TryParse leaves 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out String val))
                Enum.TryParse<IfcVibrationIsolatorTypeEnum>(val, out predefinedType);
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

            // Attached data is transferred after all attributes and before the entity is ended,
            // and only by the outermost call.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

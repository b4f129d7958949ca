/*
 * Adds a predefined-type enum to the IfcElementComponent data under the record name
 * IFCVIBRATIONISOLATOR; the enum type is shared with IfcVibrationIsolatorType. Debug, read and
 * transfer each process the base at nesting plus one, then the enum. Only the outermost call
 * closes the record or ends the transfer entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVibrationIsolator : IfcElementComponent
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
            return "IFCVIBRATIONISOLATOR";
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

            // Optional: a missing value leaves the field unchanged, while an unrecognized name
            // makes TryParse store 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out String val))
                Enum.TryParse<IfcVibrationIsolatorTypeEnum>(val, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 is written too, unless the transfer ignores unset enums, in which case 0
            // is skipped.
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

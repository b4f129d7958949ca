/*
 * Adds a valve predefined-type enum to the IfcFlowController data under the record name IFCVALVE.
 * Each operation runs the base class first at one deeper nesting level, then handles this enum.
 * Only the outermost call, at nesting zero, prints the closing parenthesis or begins and ends the
 * transfer entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcValve : IfcFlowController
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
            return "IFCVALVE";
        }


        private IfcValveTypeEnum predefinedType;
        public IfcValveTypeEnum PredefinedType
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

            // Optional here, unlike in IfcValveType; a skipped value leaves the field as it was,
            // and an unknown name makes TryParse set it to 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out String val))
                Enum.TryParse<IfcValveTypeEnum>(val, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 is treated as not set and is dropped when the transfer ignores unset
            // enums.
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

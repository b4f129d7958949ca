/*
 * Adds a required predefined-type enum to the control element type it extends. Every override
 * defers first to the base under a raised nesting counter and then handles predefinedType, so the
 * enum trails the inherited attributes and only nesting 0 ends the record.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAlarmType : IfcDistributionControlElementType
    {
        private IfcAlarmTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting keeps the base from printing its own closing parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCALARMTYPE"; }
        public IfcAlarmTypeEnum PredefinedType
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
            // Required; if TryParse rejects the name, predefinedType becomes 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse<IfcAlarmTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // When EntityBegin returns false the method ends with nothing sent.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Added by name unless IgnoreEnumsNotSet is true and the value is 0.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data is sent once, just before EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

/*
 * Adds an optional predefined-type enum to the linear positioning element it extends. ReadStep,
 * DoDebug and TransferData each run the base first under a raised nesting counter and then handle
 * predefinedType, so it follows every inherited attribute.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAlignment : IfcLinearPositioningElement
    {
        private IfcAlignmentTypeEnum predefinedType;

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

        public override String TypeString() { return "IFCALIGNMENT"; }
        public IfcAlignmentTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Inside the base, nesting stays at least 1, so only this level picks KommaParen.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            String attrib;
            // Optional; a missing or unparsable name leaves predefinedType at 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib)) Enum.TryParse<IfcAlignmentTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // Opening happens only at the outermost level; a false result skips the transfer.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // For example, IgnoreEnumsNotSet true with 0 adds nothing; IgnoreEnumsNotSet false
            // adds the 0 member's name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Only the outermost call sends attached data and then closes the entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

/*
 * Adds the valve predefined-type enum to the IfcFlowControllerType data under the record name
 * IFCVALVETYPE, sharing the enum type with IfcValve. Debug, read and transfer each call the base
 * first at nesting plus one, so its attributes lead and the record is left open. The enum comes
 * next, and the call at nesting zero closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcValveType : IfcFlowControllerType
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
            return "IFCVALVETYPE";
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

            // Read as required; a name that is not in the enum makes TryParse set the field to 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out String val))
                Enum.TryParse<IfcValveTypeEnum>(val, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call starts the entity; if EntityBegin refuses it, nothing at all
            // is transferred.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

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

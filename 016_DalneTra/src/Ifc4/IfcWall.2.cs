/*
 * Adds a wall predefined-type enum to the IfcBuildingElement data under the record name IFCWALL;
 * IfcWallStandardCase and IfcWallElementedCase derive from it and add nothing. Each operation runs
 * the base at nesting plus one, then the enum, and only the nesting-zero call closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcWall : IfcBuildingElement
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
            return "IFCWALL";
        }


        private IfcWallTypeEnum predefinedType;
        public IfcWallTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Here the enum is the record's last attribute, but when a subclass reads it, nesting
            // is above zero and a comma follows.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            // Optional occurrence; an unknown name makes TryParse set the field to 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out String val))
                Enum.TryParse<IfcWallTypeEnum>(val, out predefinedType);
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

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

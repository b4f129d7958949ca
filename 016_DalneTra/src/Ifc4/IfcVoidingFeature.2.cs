/*
 * Adds a voiding-feature predefined-type enum to the IfcFeatureElementSubtraction data under the
 * record name IFCVOIDINGFEATURE. Debug print, STEP read and transfer each handle the base first at
 * one deeper nesting level, so the base leaves the record open, and then this enum. The call at
 * nesting zero closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVoidingFeature : IfcFeatureElementSubtraction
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
            return "IFCVOIDINGFEATURE";
        }


        private IfcVoidingFeatureTypeEnum predefinedType;
        public IfcVoidingFeatureTypeEnum PredefinedType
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

            // Optional; a missing value leaves the field unchanged, and a name that matches no
            // member makes TryParse store 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out String val))
                Enum.TryParse<IfcVoidingFeatureTypeEnum>(val, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 is skipped only when the transfer is set to ignore unset enums.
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

/*
 * Adds a predefined-type enum to the IfcEnergyConversionDeviceType data and emits it under the
 * record name IFCUNITARYEQUIPMENTTYPE. Debug print, STEP read and transfer each run the base class
 * first with the shared nesting counter raised by one, then handle the enum. Base attributes
 * therefore come first, and only the outermost call, at nesting zero, closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcUnitaryEquipmentType : IfcEnergyConversionDeviceType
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
            return "IFCUNITARYEQUIPMENTTYPE";
        }


        private IfcUnitaryEquipmentTypeEnum predefinedType;
        public IfcUnitaryEquipmentTypeEnum PredefinedType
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

            // Read as required here; when the token names no member of the enum, TryParse leaves
            // the field at 0, the same value as when nothing was read.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out String val))
                Enum.TryParse<IfcUnitaryEquipmentTypeEnum>(val, out predefinedType);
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

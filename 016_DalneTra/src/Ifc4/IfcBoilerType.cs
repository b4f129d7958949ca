/*
 * Gives the energy conversion device type a predefined type enumeration that is read as a required
 * enum from STEP, printed for debugging and written to a transfer target.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoilerType : IfcEnergyConversionDeviceType
    {
        private IfcBoilerTypeEnum predefinedType;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOILERTYPE"; }
        public IfcBoilerTypeEnum PredefinedType { get { return predefinedType; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // A failed parse still sets the field to the enum's zero value through TryParse, while
            // a false read leaves the previous value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string dummy))
                Enum.TryParse(dummy, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens and later closes the entity, so inherited attributes
            // land inside the same entity.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // An enum equal to zero is written unless the target ignores unset enums.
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

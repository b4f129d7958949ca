/*
 * Handles the IFCVEHICLETYPE record: the base type attributes come first, then a required
 * predefined-type enum that is parsed into a field and exposed read-only. The debug, read and
 * transfer methods each raise the nesting counter around the base call. That leaves the closing
 * steps to the outermost call: the final parenthesis, the KommaParen delimiter, and the begin,
 * attached-data and end calls on the transfer target.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVehicleType : IfcTransportationDeviceType
    {
        private IfcVehicleTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCVEHICLETYPE"; }

        public IfcVehicleTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

            // Unlike IfcVehicle this enum is Required. On a false return the field keeps its
            // default, and an unparsable name also resets it to default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumStr))
                Enum.TryParse(enumStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At the outermost level EntityBegin can refuse the entity; then nothing is
            // transferred, not even the base attributes.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != default)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}

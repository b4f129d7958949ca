/*
 * Reads an IFCVEHICLE record from STEP, prints it for debugging and hands it to a transfer target,
 * adding one optional predefined-type enum after the base class attributes. DoDebug, ReadStep and
 * TransferData each raise a nesting counter while the base runs. As a result only the outermost
 * call finishes the record: it prints the closing parenthesis, reads with the KommaParen
 * delimiter, or calls EntityBegin, TransferAttached and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVehicle : IfcTransportationDevice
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

        public override string TypeString() { return "IFCVEHICLE"; }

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

            // The attribute is Optional; when ReadNextEnum returns false the field keeps its
            // default. This Enum.TryParse overload is case-sensitive and writes the default back
            // when the text names no member.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumStr))
                Enum.TryParse(enumStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is written unless the target skips unset enums and the value still equals
            // the member with value 0.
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

/*
 * Adds the required predefined-type enum of an air-to-air heat recovery device type to its
 * inherited energy conversion device attributes. Each method calls the base with the nesting
 * counter raised, so the inherited fields come first and the closing parenthesis, record end and
 * attached data are handled only when nesting returns to 0.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcAirToAirHeatRecoveryType : IfcEnergyConversionDeviceType
    {
        private IfcAirToAirHeatRecoveryTypeEnum predefinedType;

        public IfcAirToAirHeatRecoveryTypeEnum PredefinedType => predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCAIRTOAIRHEATRECOVERYTYPE";

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var d = RStepDelimiter.Komma;
            // Example: reading this entity directly leaves nesting at 0 here, so the enum ends the
            // record with KommaParen; when called from a subclass's ReadStep with nesting raised,
            // it is read with Komma.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string x))
                Enum.TryParse(x, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

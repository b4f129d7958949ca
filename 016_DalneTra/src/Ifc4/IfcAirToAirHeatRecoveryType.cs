/*
 * Adds a required predefined-type enum to the energy conversion device type it extends. Each
 * override first calls the base under raised nesting and then handles predefinedType, so the enum
 * is always the last attribute read, printed and transferred.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAirToAirHeatRecoveryType : IfcEnergyConversionDeviceType
    {
        private IfcAirToAirHeatRecoveryTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Only the call that returns to nesting 0 prints the final parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCAIRTOAIRHEATRECOVERYTYPE"; }
        public IfcAirToAirHeatRecoveryTypeEnum PredefinedType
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
            // Required here; a name not in the enum leaves predefinedType at 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse<IfcAirToAirHeatRecoveryTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // A false EntityBegin returns before the base transfer runs.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // For example, with IgnoreEnumsNotSet true, 0 is dropped and any nonzero member is
            // added by name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data goes out once, by the outermost call, before EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

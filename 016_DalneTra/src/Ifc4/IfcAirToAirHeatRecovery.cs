/*
 * Adds an optional predefined-type enum to the energy conversion device it extends. ReadStep,
 * DoDebug and TransferData each call the base first with nesting raised by one, then handle
 * predefinedType, so inherited attributes come first and only the outermost call finishes the
 * record.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAirToAirHeatRecovery : IfcEnergyConversionDevice
    {
        private IfcAirToAirHeatRecoveryTypeEnum predefinedType;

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

        public override String TypeString() { return "IFCAIRTOAIRHEATRECOVERY"; }
        public IfcAirToAirHeatRecoveryTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // While raised, the base reads its last attribute with Komma, leaving KommaParen to
            // this level.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            String attrib;
            // Optional: an absent or unparsable value leaves predefinedType at 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib)) Enum.TryParse<IfcAirToAirHeatRecoveryTypeEnum>(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // Nothing is transferred when EntityBegin returns false.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Added unless IgnoreEnumsNotSet is true and predefinedType is 0.
            if (!ts.IgnoreEnumsNotSet() || predefinedType!=0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

/*
 * Adds a predefined type enumeration to the energy conversion device. It is read as an optional
 * enum from STEP, printed in debug output and passed to a transfer target under the name
 * PredefinedType.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoiler : IfcEnergyConversionDevice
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
        public override string TypeString() { return "IFCBOILER"; }
        public IfcBoilerTypeEnum PredefinedType { get { return predefinedType; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // If the text does not parse, TryParse sets the field to the enum's zero value, which
            // TransferData then treats as not set.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string dummy))
                Enum.TryParse(dummy, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            // A false EntityBegin at the outermost level stops the transfer before any attribute
            // is written.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Zero counts as unset: it is skipped only when the target asks to ignore unset enums.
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

/*
 * Holds the filter type's predefined type enum and moves it through STEP reading, debug output and
 * transfer. The supertype's attributes are always handled first, with nesting raised so that they
 * do not end the record. The outermost call alone writes the closing parenthesis or calls
 * EntityEnd.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFilterType : IfcFlowTreatmentDeviceType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFILTERTYPE"; }

        IfcFilterTypeEnum predefinedType;
        public IfcFilterTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The attribute is required here, and it is the last one. Its delimiter is
            // comma-or-parenthesis only when this is the outermost entity.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string step_attrib))
            {
                // Unmatched text leaves predefinedType at the enum default, because TryParse
                // writes default on failure.
                Enum.TryParse(step_attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The value is written unless the target ignores unset enums and the value is still
            // the default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFilterTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data goes out before EntityEnd, and only from the outermost call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

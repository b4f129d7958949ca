/*
 * Holds the fastener type's predefined type enum and moves it through STEP reading, debug output
 * and transfer. In every method the supertype runs first under a raised nesting counter, and this
 * attribute follows. Only the outermost level ends the record or the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFastenerType : IfcElementComponentType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFASTENERTYPE"; }

        IfcFastenerTypeEnum predefinedType;
        public IfcFastenerTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The enum is read as Required here, while IfcFastener reads it as Optional. A false
            // result leaves predefinedType as it was.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string step_attrib))
            {
                // If the text matches no enum name exactly, TryParse stores the enum default.
                Enum.TryParse(step_attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin returns false, the whole entity is skipped, supertype attributes
            // included.
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The attribute is written when the target keeps unset enums or when the value differs
            // from the default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFastenerTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

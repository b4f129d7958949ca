/*
 * Holds the fan type's predefined type enum and carries it through STEP reading, debug printing
 * and transfer. In each method the supertype chain runs first with nesting raised, then this
 * entity handles its own attribute. Only the outermost level closes the record or the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFanType : IfcFlowMovingDeviceType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFANTYPE"; }

        IfcFanTypeEnum predefinedType;
        public IfcFanTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // Here the attribute is read as Required, unlike in IfcFan. The boolean result still
            // decides whether parsing happens, and when it is false predefinedType keeps its
            // current value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string step_attrib))
            {
                Enum.TryParse(step_attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet true and the value at its default, the attribute is left out
            // of the transfer entirely.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFanTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data and the entity end are emitted once, by the outermost call, after
                // every supertype attribute has been added.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

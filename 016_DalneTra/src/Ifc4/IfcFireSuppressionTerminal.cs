/*
 * Holds the optional predefined type of a fire suppression terminal, as the EXPRESS entry above
 * declares. Reading, debug printing and transfer each let the IfcFlowTerminal chain go first under
 * a raised nesting counter, then handle this one enum. The outermost call finishes the output by
 * printing ")" or ending the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // EXPRESS specification:
    // *
    // ENTITY IfcFireSuppressionTerminal
    // SUBTYPE OF(IfcFlowTerminal);
    // PredefinedType : OPTIONAL IfcFireSuppressionTerminalTypeEnum;
    // END_ENTITY;

    public class IfcFireSuppressionTerminal : IfcFlowTerminal
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The enum is printed by its name, through the "G" format, after all inherited
            // attributes.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFIRESUPPRESSIONTERMINAL"; }

        IfcFireSuppressionTerminalTypeEnum predefinedType;
        public IfcFireSuppressionTerminalTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The enum is the last attribute, so the delimiter was chosen above from nesting
            // alone.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string step_attrib))
            {
                // An unknown literal gives the default enum value, because TryParse assigns
                // default when it fails.
                Enum.TryParse(step_attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nested calls from subtypes skip EntityBegin. At the top level, a refused begin means
            // nothing is transferred.
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is skipped only when the target ignores unset enums and the value equals
            // the default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFireSuppressionTerminalTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // The outermost call finishes the entity with attached data, then EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

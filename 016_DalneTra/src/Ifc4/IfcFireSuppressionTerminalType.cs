/*
 * Holds the fire suppression terminal type's predefined type enum for STEP reading, debug printing
 * and transfer. Supertype attributes come first in every method, with nesting raised so that they
 * neither close the record nor end the entity. The outermost call then adds this attribute and
 * finishes.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFireSuppressionTerminalType : IfcFlowTerminalType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFIRESUPPRESSIONTERMINALTYPE"; }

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
            // The attribute is read as Required, unlike the Optional read in the occurrence class.
            // A false result skips parsing.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string step_attrib))
            {
                // A value that does not parse falls back to the enum default.
                Enum.TryParse(step_attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // A nested call skips EntityBegin, because the outermost subtype has already opened
            // the entity.
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The default value is omitted only when the target asks to ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFireSuppressionTerminalTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

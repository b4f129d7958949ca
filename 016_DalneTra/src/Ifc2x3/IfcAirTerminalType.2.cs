/*
 * Gives an air terminal type its required predefined-type enum on top of the inherited flow
 * terminal type. Reading, debug printing and transfer share one pattern: the base class runs with
 * nesting raised, this class appends the enum, and only at nesting 0 is the record closed.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcAirTerminalType : IfcFlowTerminalType
    {
        private IfcAirTerminalTypeEnum predefinedType;

        public IfcAirTerminalTypeEnum PredefinedType => predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ToString("G") prints the enum member name.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCAIRTERMINALTYPE";

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var d = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            // Any text that matches no member leaves predefinedType at 0.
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
            // The enum is written unless the transfer ignores unset enums and the value is 0.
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

/*
 * Stores an alarm type's required predefined-type enum on top of the inherited distribution
 * control element type. DoDebug, ReadStep and TransferData all run the base class first with
 * nesting raised, so inherited attributes precede the enum and only the outermost level closes the
 * record.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcAlarmType : IfcDistributionControlElementType
    {
        private IfcAlarmTypeEnum predefinedType;

        public IfcAlarmTypeEnum PredefinedType => predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            // Restoring nesting before the check lets the outermost call print the closing
            // parenthesis.
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCALARMTYPE";

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Komma is used unless this is the most derived class, in which case the enum is the
            // record's last field.
            var d = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string x))
                Enum.TryParse(x, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // False from EntityBegin ends the transfer early.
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

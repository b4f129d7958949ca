/*
 * Adds a required predefined-type enum to the inherited actuator type record for debug printing,
 * STEP reading and data transfer. Each method runs the base class with the nesting counter raised,
 * so inherited attributes come first and only the outermost call, back at nesting 0, ends the
 * record.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcActuatorType : IfcDistributionControlElementType
    {
        private IfcActuatorTypeEnum predefinedType;

        public IfcActuatorTypeEnum PredefinedType => predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCACTUATORTYPE";

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var d = RStepDelimiter.Komma;
            // Only the most derived class reads its last attribute with KommaParen, since that
            // attribute ends the record.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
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
            // A zero enum is skipped only when the transfer ignores unset enums.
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

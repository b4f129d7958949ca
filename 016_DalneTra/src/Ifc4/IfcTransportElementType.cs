/*
 * Holds an IFC transport element type entity, which adds a predefined-type enum to the
 * transportation-device-type attributes. All three operations defer to the base class first with
 * nesting raised. That keeps inherited attributes first and lets only the outermost class finish
 * the record. IfcTransportationDeviceType does not transfer on its own, so this class begins and
 * ends the entity for both.
 */
namespace DalneTra.Ifc4
{
    public class IfcTransportElementType : IfcTransportationDeviceType
    {
        private enum I { PredefinedType }
        /// <summary>
        /// Zero until a parsed name is stored; an unparsable name also yields zero.
        /// </summary>
        private Enums.IfcTransportElementTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTRANSPORTELEMENTTYPE";
        }

        public Enums.IfcTransportElementTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // Last attribute when this class is outermost, so it is read with KommaParen.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            // Required here, while IfcTransportElement reads the same enum as Optional.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string tempStr))
                Enum.TryParse(tempStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Omitted only for a zero value when the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) 
                ts.AddEnum(I.PredefinedType.ToString(), predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}

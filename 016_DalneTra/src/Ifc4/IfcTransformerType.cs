/*
 * Holds an IFC transformer type entity, which adds a predefined-type enum to the inherited
 * energy-conversion-device-type attributes. ReadStep, DoDebug and TransferData each run the base
 * class first with nesting raised, so inherited attributes come first. The record is opened,
 * closed and given its attached data only at nesting zero, which is the outermost class.
 */
namespace DalneTra.Ifc4
{
    public class IfcTransformerType : IfcEnergyConversionDeviceType
    {
        private enum I { PredefinedType }
        /// <summary>
        /// Zero until a parsed name is stored; a name that Enum.TryParse rejects also leaves zero.
        /// </summary>
        private Enums.IfcTransformerTypeEnum predefinedType;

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
            return "IFCTRANSFORMERTYPE";
        }

        public Enums.IfcTransformerTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // Last attribute of the record when this class is outermost, hence the switch to
            // KommaParen.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            // Read as Required here, while IfcTransformer reads the same enum as Optional.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string tempStr))
                Enum.TryParse(tempStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is omitted only if the target ignores unset enums and the value is zero.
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

/*
 * Holds an IFC transformer entity, which adds one predefined-type enum to the attributes inherited
 * from the energy-conversion-device chain. ReadStep fills the enum from a STEP record, DoDebug
 * prints it to the console, and TransferData hands it to an IfcTransfer target. Each method first
 * calls the base class with the nesting counter raised, so inherited attributes come first. Only
 * the outermost class in the chain opens or closes the record.
 */
namespace DalneTra.Ifc4
{
    public class IfcTransformer : IfcEnergyConversionDevice
    {
        private enum I { PredefinedType }
        /// <summary>
        /// Zero until ReadStep stores a parsed name; Enum.TryParse also writes zero when it cannot
        /// parse the name.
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
            return "IFCTRANSFORMER";
        }

        public Enums.IfcTransformerTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // The predefined type is the last attribute, so it takes KommaParen only when this
            // class is the outermost one being read.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out string tempStr))
                Enum.TryParse(tempStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Skipped only when the target ignores unset enums and the value is still zero.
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

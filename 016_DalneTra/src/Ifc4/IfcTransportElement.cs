/*
 * Holds an IFC transport element entity, which adds one predefined-type enum to the
 * transportation-device attributes. Reading, debug printing and transfer all call the base class
 * first with nesting incremented. Inherited attributes therefore come first, and only the
 * outermost class emits the closing parenthesis or the EntityBegin/EntityEnd pair. The base
 * IfcTransportationDevice transfers nothing on its own, so its inherited data reaches the target
 * only through this call chain.
 */
namespace DalneTra.Ifc4
{
    public class IfcTransportElement : IfcTransportationDevice
    {
        private enum I { PredefinedType }
        /// <summary>
        /// Zero until ReadStep stores a parsed name; Enum.TryParse writes zero when it rejects the
        /// name.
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
            return "IFCTRANSPORTELEMENT";
        }

        public Enums.IfcTransportElementTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            // Optional occurrence; when the reader returns false the field keeps its current
            // value.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out string tempStr))
                Enum.TryParse(tempStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Only a zero value is left out, and only when the target asks to ignore unset enums.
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

/*
 * Holds an IFC tube bundle entity, which adds a predefined-type enum to the
 * energy-conversion-device attributes. Reading, debug printing and transfer call the base class
 * first with nesting raised, so inherited attributes come first. Only at nesting zero does this
 * class close the debug line, attach extra data and end the transferred entity.
 */
namespace DalneTra.Ifc4
{
    public class IfcTubeBundle : IfcEnergyConversionDevice
    {
        private enum I { PredefinedType }
        /// <summary>
        /// Zero until a parsed name is stored; Enum.TryParse yields zero when it rejects the name.
        /// </summary>
        private Enums.IfcTubeBundleTypeEnum predefinedType;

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
            return "IFCTUBEBUNDLE";
        }

        public Enums.IfcTubeBundleTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // The only attribute added here and the last of the record when this class is
            // outermost, so it takes KommaParen then.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out string tempStr))
                Enum.TryParse(tempStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If the target declines EntityBegin, nothing is transferred, not even the inherited
            // attributes.
            if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Left out only when the target ignores unset enums and the value is zero.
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

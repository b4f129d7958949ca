/*
 * Holds a parameterized trapezium profile with four attributes: three positive lengths and one
 * signed length offset. ReadStep reads the base profile attributes first with nesting raised, then
 * reads these four in order. DoDebug prints them after the inherited attributes, sharing one
 * first-attribute flag so commas fall between them. This class defines no TransferData override of
 * its own.
 */
namespace DalneTra.Ifc4
{
    public class IfcTrapeziumProfileDef : IfcParameterizedProfileDef
    {
        /// <summary>
        /// Each of the four measures stays null when the reader reports no value for it.
        /// </summary>
        private IfcPositiveLengthMeasure bottomXDim = null;
        private IfcPositiveLengthMeasure topXDim = null;
        private IfcPositiveLengthMeasure yDim = null;
        /// <summary>
        /// Stored as IfcLengthMeasure rather than IfcPositiveLengthMeasure, so unlike the three
        /// dimensions it is not the positive-only type.
        /// </summary>
        private IfcLengthMeasure topXOffset = null;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(bottomXDim, ref ds.firstAttrib);
            IfcType.DebugType(topXDim, ref ds.firstAttrib);
            IfcType.DebugType(yDim, ref ds.firstAttrib);
            IfcType.DebugType(topXOffset, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTRAPEZIUMPROFILEDEF";
        }

        public IfcPositiveLengthMeasure BottomXDim => bottomXDim;
        public IfcPositiveLengthMeasure TopXDim => topXDim;
        public IfcPositiveLengthMeasure YDim => yDim;
        public IfcLengthMeasure TopXOffset => topXOffset;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // The first three measures are always read with Komma, because another attribute of
            // this class follows them.
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string tempStr))
                bottomXDim = new IfcPositiveLengthMeasure(tempStr);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out tempStr))
                topXDim = new IfcPositiveLengthMeasure(tempStr);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out tempStr))
                yDim = new IfcPositiveLengthMeasure(tempStr);

            // Only the fourth and last attribute can switch to KommaParen, and only when this
            // class is the outermost being read.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out tempStr))
                topXOffset = new IfcLengthMeasure(tempStr);
        }
    }
}

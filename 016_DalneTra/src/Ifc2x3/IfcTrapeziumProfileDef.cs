/*
 * Reads a trapezium profile's four dimensions from a STEP record after the attributes that
 * IfcParameterizedProfileDef reads, keeps them as read-only properties, and prints them in the
 * same order for debugging. The read order is the record's attribute order, and the nesting
 * counter decides whether the last value ends with a comma or with the closing parenthesis, so
 * subclasses can append attributes.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTrapeziumProfileDef
    /// </summary>
    public class IfcTrapeziumProfileDef : IfcParameterizedProfileDef
    {
        private IfcPositiveLengthMeasure bottomXDim; // IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure topXDim; // IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure yDim; // IfcPositiveLengthMeasure
        private IfcLengthMeasure topXOffset; // IfcLengthMeasure

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            // Base attributes print first; with nesting raised the base leaves the record open so
            // these four values can follow.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(bottomXDim, ref ds.firstAttrib);
            IfcType.DebugType(topXDim, ref ds.firstAttrib);
            IfcType.DebugType(yDim, ref ds.firstAttrib);
            IfcType.DebugType(topXOffset, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTRAPEZIUMPROFILEDEF";
        }
        #endregion

        #region Properties

        /// <summary>
        /// BottomXDim
        /// </summary>
        /// <returns></returns>
        public IfcPositiveLengthMeasure BottomXDim
        {
            get
            {
                return bottomXDim;
            }
        }
        /// <summary>
        /// TopXDim
        /// </summary>
        /// <returns></returns>
        public IfcPositiveLengthMeasure TopXDim
        {
            get
            {
                return topXDim;
            }
        }
        /// <summary>
        /// YDim
        /// </summary>
        /// <returns></returns>
        public IfcPositiveLengthMeasure YDim
        {
            get
            {
                return yDim;
            }
        }
        /// <summary>
        /// TopXOffset
        /// </summary>
        /// <returns></returns>
        public IfcLengthMeasure TopXOffset
        {
            get
            {
                return topXOffset;
            }
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Every attribute but the last is followed by a comma, whatever the nesting.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // If a read returns false, the field keeps its previous value and the next read moves
            // on to the following attribute.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string atString))
            {
                bottomXDim = new IfcPositiveLengthMeasure(atString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out atString))
            {
                topXDim = new IfcPositiveLengthMeasure(atString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out atString))
            {
                yDim = new IfcPositiveLengthMeasure(atString);
            }
            // For example, a top-level record whose tail is 10.,6.,4.,2.) gives bottomXDim 10.,
            // topXDim 6., yDim 4., and topXOffset 2., read up to the closing parenthesis; nested
            // under a subclass the 2. would be followed by a comma.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out atString))
            {
                topXOffset = new IfcLengthMeasure(atString);
            }
        }
        #endregion
    }
}

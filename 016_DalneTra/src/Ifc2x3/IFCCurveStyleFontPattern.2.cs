/*
 * Reads and prints a dash pattern of two lengths, visible then invisible. ReadStep reads both
 * directly without a base call and parses each from the raw attribute text through its measure
 * type's constructor.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurveStyleFontPattern
    //    VisibleSegmentLength : IfcLengthMeasure;
    //    InvisibleSegmentLength : IfcPositiveLengthMeasure;
    //END_ENTITY; 	 
   public class IfcCurveStyleFontPattern: IfcEntity
    {
        #region Attributes for Fields
        /// <summary>
        /// Both lengths stay null unless their required attribute is read.
        /// </summary>
        private IfcLengthMeasure visibleSegmentLength;
        private IfcPositiveLengthMeasure invisibleSegmentLength;
        #endregion
        #region Uii
        /// <summary>
        /// Both lengths print after the base output, in read order.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(visibleSegmentLength, ref ds.firstAttrib);
            IfcType.DebugType(invisibleSegmentLength, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURVESTYLEFONTPATTERN";
        }
        #endregion
        #region Ifc Attributes
        public IfcLengthMeasure VisibleSegmentLength { get { return visibleSegmentLength; } }
        public IfcPositiveLengthMeasure InvisibleSegmentLength { get { return invisibleSegmentLength; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            string strAttrib;
            // A required attribute that the reader rejects leaves the field unset instead of
            // building a measure from strAttrib.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, RStepStop, out strAttrib))
            {
                this.visibleSegmentLength = new IfcLengthMeasure(strAttrib);
            }
            // The invisible length is the last attribute, so at nesting zero it may end with a
            // closing parenthesis; nested reads keep Komma for subtype attributes that follow.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, RStepStop, out strAttrib))
            {
                this.invisibleSegmentLength = new IfcPositiveLengthMeasure(strAttrib);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}

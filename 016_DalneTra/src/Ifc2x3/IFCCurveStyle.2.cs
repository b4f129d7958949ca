/*
 * Reads and prints a curve style with three optional select attributes: font, width and colour.
 * Each is read with ReadNextIfcIdOrNamedType and wrapped in its select type only when a value was
 * present, so an omitted attribute leaves its field null.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurveStyle
    //  SUBTYPE OF (IfcPresentationStyle);
    //    CurveFont : OPTIONAL IfcCurveFontOrScaledCurveFontSelect;
    //    CurveWidth : OPTIONAL IfcSizeSelect;
    //    CurveColour : OPTIONAL IfcColour;
    //END_ENTITY; 
   public class IfcCurveStyle: IfcPresentationStyle
    {
        #region Attributes for Fields
        /// <summary>
        /// These three fields stay null when their attribute is absent in the STEP data.
        /// </summary>
        private IfcCurveFontOrScaledCurveFontSelect curveFont;
        private IfcSizeSelect curveWidth;
        private IfcColour curveColour;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(curveFont, ref ds.firstAttrib);
            DebugSelect(curveWidth, ref ds.firstAttrib);
            DebugSelect(curveColour, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURVESTYLE";
        }
        #endregion
        #region Ifc Attributes
        public IfcCurveFontOrScaledCurveFontSelect CurveFont { get { return curveFont; } }
        public IfcSizeSelect CurveWidth { get { return curveWidth; } }
        public IfcColour CurveColour { get { return curveColour; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so the base reads its last attribute with a comma stop.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            IfcBase ifcType;
            // ifcType is reused for all three reads; each wrapper is built from it right after its
            // own successful read.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepStop, out ifcType))
            {
                this.curveFont = new  IfcCurveFontOrScaledCurveFontSelect(ifcType);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepStop, out ifcType))
            {
                this.curveWidth = new  IfcSizeSelect(ifcType);
            }
            // Colour is the last attribute, so only at nesting zero may it be ended by a closing
            // parenthesis; for example, a top-level read uses Komma, Komma, KommaParen for font,
            // width and colour.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepStop, out ifcType))
            {
                this.curveColour = new  IfcColour(ifcType);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}

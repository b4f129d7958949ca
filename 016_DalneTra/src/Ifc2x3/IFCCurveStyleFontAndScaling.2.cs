/*
 * Reads and prints a font-and-scaling item: an optional name, a required font select and a
 * required scaling ratio. ReadStep starts at the first attribute without calling the base and
 * switches to KommaParen only before the scaling, the last attribute.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurveStyleFontAndScaling
    //  SUBTYPE OF(IfcPresentationItem);
    //    Name : OPTIONAL IfcLabel;
    //    CurveFont : IfcCurveStyleFontSelect;
    //    CurveFontScaling : IfcPositiveRatioMeasure;
    //END_ENTITY; 
   public class IfcCurveStyleFontAndScaling: IfcEntity
    {
        #region Attributes for Fields
        private IfcLabel name;
        private IfcCurveStyleFontSelect curveFont;
        /// <summary>
        /// Stays null unless the scaling attribute was read.
        /// </summary>
        private IfcPositiveRatioMeasure curveFontScaling;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            DebugSelect(curveFont, ref ds.firstAttrib);
            IfcType.DebugType(curveFontScaling, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURVESTYLEFONTANDSCALING";
        }
        #endregion
        #region Ifc Attributes
        public IfcLabel Name { get { return name; } }
        public IfcCurveStyleFontSelect CurveFont { get { return curveFont; } }
        public IfcPositiveRatioMeasure CurveFontScaling { get { return curveFontScaling; } }
        #endregion
        #region ReadStep
        /// <summary>
        /// Name is optional, so a missing value leaves the field null and reading continues with
        /// the font.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            string strAttrib;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, RStepStop, out strAttrib))
            {
                this.name = new  IfcLabel(strAttrib);
            }
            IfcBase ifcType;
            // The font may come back as an id or a named type; IfcCurveStyleFontSelect takes
            // either as the read IfcBase.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, RStepStop, out ifcType))
            {
                this.curveFont = new  IfcCurveStyleFontSelect(ifcType);
            }
            // At nesting zero the scaling is the entity's last attribute, so its stop may be a
            // closing parenthesis; for example, name, font and scaling are read with Komma, Komma,
            // KommaParen.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, RStepStop, out strAttrib))
            {
                curveFontScaling = new IfcPositiveRatioMeasure(strAttrib);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}

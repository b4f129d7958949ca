/*
 * Pairs a curve style font with an optional name and a scaling factor. Its values are read from
 * STEP text and printed for debugging. Reading is the same in both schema paths. Printing differs
 * only in how the font select is written. The base class is processed first with the nesting
 * counter raised, so only the outermost entity closes with a parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcCurveStyleFontAndScaling : IfcPresentationItem
    {
        /// <summary>
        /// Optional. Stays null when ReadNextAttrib returns false.
        /// </summary>
        private IfcLabel? name;
        /// <summary>
        /// Required in both reading paths. It is built from whatever ReadNextIfcIdOrNamedType
        /// returned, either a reference or a named type.
        /// </summary>
        private IfcCurveStyleFontSelect? curveStyleFont;
        /// <summary>
        /// The final attribute, so at nesting 0 its delimiter includes the closing parenthesis.
        /// </summary>
        private IfcPositiveRatioMeasure? curveFontScaling;

        protected void DoDebug4(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(Name, ref ds.firstAttrib);
            // The schema-4 path prints the select through DebugSelectString, passing the literal
            // "CURVEFONT". The other path uses DebugSelect.
            DebugSelectString(CurveStyleFont, ref ds.firstAttrib, "CURVEFONT");
            IfcType.DebugType(CurveFontScaling, ref ds.firstAttrib);
            if(ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            if (ds.IsIfcSchema4())
            {
                DoDebug4(ref ds);
                return;
            }
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(Name, ref ds.firstAttrib);
            DebugSelect(CurveStyleFont, ref ds.firstAttrib);
            IfcType.DebugType(CurveFontScaling, ref ds.firstAttrib);
            if(ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCCURVESTYLEFONTANDSCALING";
    
        public IfcLabel? Name { get => name; }
        public IfcCurveStyleFontSelect? CurveStyleFont { get => curveStyleFont; }
        public IfcPositiveRatioMeasure? CurveFontScaling { get => curveFontScaling; }

        public void ReadStep4(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string name))
                this.name = new IfcLabel(name);
            // The null-forgiving operator relies on the read reporting success only with a
            // non-null value.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase? curveStyleFont))
                this.curveStyleFont = new IfcCurveStyleFontSelect(curveStyleFont!);
            // The delimiter switches only before the last attribute. Name and font keep a plain
            // comma even at nesting 0.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // The scaling text is stored as an IfcPositiveRatioMeasure. No range check is made
            // here.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string curveFontScaling))
                this.curveFontScaling = new IfcPositiveRatioMeasure(curveFontScaling);
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Both branches run the same read sequence.
            if (rs.reader.IsIfcSchema4())
            {
                ReadStep4(rs);
                return;
            }
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string name))
                this.name = new IfcLabel(name);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase? curveStyleFont))
                this.curveStyleFont = new IfcCurveStyleFontSelect(curveStyleFont!);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string curveFontScaling))
                this.curveFontScaling = new IfcPositiveRatioMeasure(curveFontScaling);
        }
    }
}

/*
 * Describes a Z-shaped cross-section with six length measures that follow the
 * parameterized-profile base attributes. ReadStep reads the four dimensions as required and the
 * two radii as optional, each from raw STEP text. DoDebug prints them in the same order, after the
 * base values, and closes the line only at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcZShapeProfileDef : IfcParameterizedProfileDef
    {
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            // Printing follows read order, so debug output lines up with attribute positions in
            // the record.
            IfcType.DebugType(Depth, ref ds.firstAttrib);
            IfcType.DebugType(FlangeWidth, ref ds.firstAttrib);
            IfcType.DebugType(WebThickness, ref ds.firstAttrib);
            IfcType.DebugType(FlangeThickness, ref ds.firstAttrib);
            IfcType.DebugType(FilletRadius, ref ds.firstAttrib);
            IfcType.DebugType(EdgeRadius, ref ds.firstAttrib);
            
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        override public string TypeString() { return "IFCZSHAPEPROFILEDEF"; }

        private IfcPositiveLengthMeasure depth;
        public IfcPositiveLengthMeasure Depth { get { return depth; } }

        private IfcPositiveLengthMeasure flangeWidth;
        public IfcPositiveLengthMeasure FlangeWidth { get { return flangeWidth; } }

        private IfcPositiveLengthMeasure webThickness;
        public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }

        private IfcPositiveLengthMeasure flangeThickness;
        public IfcPositiveLengthMeasure FlangeThickness { get { return flangeThickness; } }

        private IfcNonNegativeLengthMeasure filletRadius;
        public IfcNonNegativeLengthMeasure FilletRadius { get { return filletRadius; } }

        private IfcNonNegativeLengthMeasure edgeRadius;
        public IfcNonNegativeLengthMeasure EdgeRadius { get { return edgeRadius; } }
        
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;
            
            var delim = RStepDelimiter.Komma;

            // Each field is assigned only when ReadNextAttrib succeeds; a value that is not read
            // stays null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string sbuf))
                depth = new(sbuf);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
                flangeWidth = new(sbuf);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
                webThickness = new(sbuf);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
                flangeThickness = new(sbuf);

            // Optional, so an omitted value leaves filletRadius null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
                filletRadius = new(sbuf);

            // EdgeRadius is the last attribute: a directly read profile ends at the closing
            // parenthesis, a subclass read (nesting above 0) expects a comma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
                edgeRadius = new(sbuf);

            return;
        }
    }
}

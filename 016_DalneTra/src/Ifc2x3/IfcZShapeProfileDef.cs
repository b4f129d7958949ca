/*
 * Holds the six dimensions of a Z-shaped profile that follow the IfcParameterizedProfileDef
 * attributes, read from a STEP record as positive length measures and exposed read-only. ReadStep
 * and DoDebug run their base versions with the nesting counter raised. They then handle the
 * dimensions in schema order: depth, flange width, web thickness and flange thickness, followed by
 * the optional fillet and edge radii.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcZShapeProfileDef : IfcParameterizedProfileDef
    {
        private IfcPositiveLengthMeasure depth;
        private IfcPositiveLengthMeasure flangeWidth;
        private IfcPositiveLengthMeasure webThickness;
        private IfcPositiveLengthMeasure flangeThickness;
        private IfcPositiveLengthMeasure filletRadius;
        private IfcPositiveLengthMeasure edgeRadius;
        /// <summary>
        /// The closing parenthesis is printed only at nesting 0, when no subtype is debugging
        /// through this method.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(depth, ref ds.firstAttrib);
            IfcType.DebugType(flangeWidth, ref ds.firstAttrib);
            IfcType.DebugType(webThickness, ref ds.firstAttrib);
            IfcType.DebugType(flangeThickness, ref ds.firstAttrib);
            IfcType.DebugType(filletRadius, ref ds.firstAttrib);
            IfcType.DebugType(edgeRadius, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCZSHAPEPROFILEDEF";
        }
        public IfcPositiveLengthMeasure Depth =>
            depth;
        public IfcPositiveLengthMeasure FlangeWidth =>
            flangeWidth;
        public IfcPositiveLengthMeasure WebThickness =>
            webThickness;
        public IfcPositiveLengthMeasure FlangeThickness =>
            flangeThickness;
        public IfcPositiveLengthMeasure FilletRadius =>
            filletRadius;
        public IfcPositiveLengthMeasure EdgeRadius =>
            edgeRadius;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string next;

            // The first four dimensions are read as required and the last two as optional. A field
            // is assigned only when its read returns true.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                depth = new IfcPositiveLengthMeasure(next);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                flangeWidth = new IfcPositiveLengthMeasure(next);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                webThickness = new IfcPositiveLengthMeasure(next);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                flangeThickness = new IfcPositiveLengthMeasure(next);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next))
            {
                filletRadius = new IfcPositiveLengthMeasure(next);
            }
            // Edge radius is the record's last attribute at top level, so it is read up to the
            // comma-and-parenthesis. Under a subtype the plain comma is kept because more
            // attributes follow.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next))
            {
                edgeRadius = new IfcPositiveLengthMeasure(next);
            }
        }
    }
}

/*
 * Reads and prints the seven dimensions of a U-shaped profile: depth, flange width, web thickness
 * and flange thickness, then fillet radius, edge radius and flange slope, after the attributes
 * inherited from IfcParameterizedProfileDef. Both methods raise the shared nesting counter around
 * the base call. The base then reads or prints its attributes as a nested part, and the outermost
 * call closes the record. Each dimension is kept as the measure type declared for it and built
 * from the attribute text.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcUShapeProfileDef
    //   Attributes from IfcProfileDef:
    //   IfcLabel                 : ProfileName
    //   IfcProfileTypeEnum       : ProfileType
    //   Attributes from IfcParameterizedProfileDef:
    //   IfcAxis2Placement2D      : Position
    //   Attributes from IfcUShapeProfileDef:
    public class IfcUShapeProfileDef : IfcParameterizedProfileDef
    {
        // IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure depth;

        // IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure flangeWidth;

        // IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure webThickness;

        // IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure flangeThickness;

        // IfcNonNegativeLengthMeasure
        private IfcNonNegativeLengthMeasure filletRadius;

        // IfcNonNegativeLengthMeasure
        private IfcNonNegativeLengthMeasure edgeRadius;

        // IfcPlaneAngleMeasure
        private IfcPlaneAngleMeasure flangeSlope;

        /// <summary>
        /// Prints the inherited attributes and then the seven dimensions in the same order ReadStep
        /// reads them, sharing ds.firstAttrib so separators continue across the base call.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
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
            IfcType.DebugType(flangeSlope, ref ds.firstAttrib);
            // Only the outermost call closes the record line.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCUSHAPEPROFILEDEF";
        }

        public IfcPositiveLengthMeasure Depth
        { get { return depth; } }

        public IfcPositiveLengthMeasure FlangeWidth
        { get { return flangeWidth; } }

        public IfcPositiveLengthMeasure WebThickness
        { get { return webThickness; } }

        public IfcPositiveLengthMeasure FlangeThickness
        { get { return flangeThickness; } }

        public IfcNonNegativeLengthMeasure FilletRadius
        { get { return filletRadius; } }

        public IfcNonNegativeLengthMeasure EdgeRadius
        { get { return edgeRadius; } }

        public IfcPlaneAngleMeasure FlangeSlope
        { get { return flangeSlope; } }

        /// <summary>
        /// For an outermost read, the base reads at nesting 1, so its last attribute ends with a
        /// comma. Then depth through edgeRadius end with a comma, and flangeSlope takes the closing
        /// parenthesis.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;

            // IfcPositiveLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string s))
                depth = new(s);

            // IfcPositiveLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
                flangeWidth = new(s);

            // IfcPositiveLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
                webThickness = new(s);

            // IfcPositiveLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
                flangeThickness = new(s);

            // IfcNonNegativeLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                filletRadius = new(s);

            // IfcNonNegativeLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                edgeRadius = new(s);

            // flangeSlope is the last attribute, so only an outermost read ends it with
            // KommaParen; a subclass calling this would see nesting 1 and keep Komma.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcPlaneAngleMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                flangeSlope = new(s);
        }

        public IfcUShapeProfileDef() : base()
        {
        }
    }
}

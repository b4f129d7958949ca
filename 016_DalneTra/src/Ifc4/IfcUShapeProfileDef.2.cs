/*
 * Describes a U-shaped cross-section by seven measures: depth, flange width, web thickness and
 * flange thickness, then fillet radius, edge radius and flange slope. ReadStep reads the inherited
 * profile attributes with nesting raised, then these seven strictly in order. The first four are
 * required, the last three optional, and the slope takes the closing delimiter when this class is
 * outermost. DoDebug prints the seven in the same order after the base output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcUShapeProfileDef : IfcParameterizedProfileDef
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcPositiveLengthMeasure depth;  // Definition from IfcUShapeProfileDef
        private IfcPositiveLengthMeasure flangeWidth;  // Definition from IfcUShapeProfileDef
        private IfcPositiveLengthMeasure webThickness;  // Definition from IfcUShapeProfileDef
        private IfcPositiveLengthMeasure flangeThickness;  // Definition from IfcUShapeProfileDef
        /// <summary>
        /// Optional radius; the measure type allows zero, unlike the four positive measures above.
        /// </summary>
        private IfcNonNegativeLengthMeasure filletRadius;  // Definition from IfcUShapeProfileDef
        private IfcNonNegativeLengthMeasure edgeRadius;  // Definition from IfcUShapeProfileDef
        /// <summary>
        /// Optional angle and the final attribute of the record.
        /// </summary>
        private IfcPlaneAngleMeasure flangeSlope;  // Definition from IfcUShapeProfileDef
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised so the base profile dump does not close the line early.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Printed in the same order as in the STEP record, so the output lines up with the
            // file.
            IfcType.DebugType(depth, ref ds.firstAttrib);
            IfcType.DebugType(flangeWidth, ref ds.firstAttrib);
            IfcType.DebugType(webThickness, ref ds.firstAttrib);
            IfcType.DebugType(flangeThickness, ref ds.firstAttrib);
            IfcType.DebugType(filletRadius, ref ds.firstAttrib);
            IfcType.DebugType(edgeRadius, ref ds.firstAttrib);
            IfcType.DebugType(flangeSlope, ref ds.firstAttrib);

            // Only the outermost level writes the closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCUSHAPEPROFILEDEF";
        }

        #region Attribute properties (getter only)
        public IfcPositiveLengthMeasure Depth { get { return depth; } }
        public IfcPositiveLengthMeasure FlangeWidth { get { return flangeWidth; } }
        public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }
        public IfcPositiveLengthMeasure FlangeThickness { get { return flangeThickness; } }
        public IfcNonNegativeLengthMeasure FilletRadius { get { return filletRadius; } }
        public IfcNonNegativeLengthMeasure EdgeRadius { get { return edgeRadius; } }
        public IfcPlaneAngleMeasure FlangeSlope { get { return flangeSlope; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            string step4List;

            // The four Required reads come first. Reading is positional, so swapping any two reads
            // would assign the wrong value to each field.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out step4List))
            {
                depth = new IfcPositiveLengthMeasure(step4List);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out step4List))
            {
                flangeWidth = new IfcPositiveLengthMeasure(step4List);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out step4List))
            {
                webThickness = new IfcPositiveLengthMeasure(step4List);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out step4List))
            {
                flangeThickness = new IfcPositiveLengthMeasure(step4List);
            }

            // From here the reads are Optional. A missing value leaves the field unassigned, and
            // the reader still moves on to the next position.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                filletRadius = new IfcNonNegativeLengthMeasure(step4List);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                edgeRadius = new IfcNonNegativeLengthMeasure(step4List);
            }

            // flangeSlope is the last attribute, so KommaParen is used for it only when this class
            // is outermost.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // The slope text is turned into an IfcPlaneAngleMeasure.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                flangeSlope = new IfcPlaneAngleMeasure(step4List);
            }
        }
        #endregion
        #endregion
    }
}

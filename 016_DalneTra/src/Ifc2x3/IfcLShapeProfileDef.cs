/*
 * Adds the eight dimensions of an L-shaped profile to IfcParameterizedProfileDef: depth, width,
 * thickness, two radii, leg slope and two centre of gravity values. ReadStep reads them in record
 * order after the base attributes. Depth and thickness are required; the others are optional.
 * DoDebug prints them in the same order. Each field stays null until it is read and the getters
 * return the fields as they are, so callers get null for any attribute that was not read.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcLShapeProfileDef : IfcParameterizedProfileDef // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcPositiveLengthMeasure depth = null;
        private IfcPositiveLengthMeasure width = null;
        private IfcPositiveLengthMeasure thickness = null;
        private IfcPositiveLengthMeasure filletRadius = null;
        private IfcPositiveLengthMeasure edgeRadius = null;
        /// <summary>
        /// The leg slope is the only angle among these attributes; all the others are positive
        /// lengths.
        /// </summary>
        private IfcPlaneAngleMeasure legSlope = null;
        private IfcPositiveLengthMeasure centreOfGravityInX = null;
        private IfcPositiveLengthMeasure centreOfGravityInY = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // Base attributes print first, with nesting raised, so that only this level closes the
            // line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Printed in the same order as ReadStep reads them, with the shared firstAttrib flag
            // passed on from each call to the next.
            DebugType(depth, ref ds.firstAttrib);
            DebugType(width, ref ds.firstAttrib);
            DebugType(thickness, ref ds.firstAttrib);
            DebugType(filletRadius, ref ds.firstAttrib);
            DebugType(edgeRadius, ref ds.firstAttrib);
            DebugType(legSlope, ref ds.firstAttrib);
            DebugType(centreOfGravityInX, ref ds.firstAttrib);
            DebugType(centreOfGravityInY, ref ds.firstAttrib);

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCLSHAPEPROFILEDEF";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcPositiveLengthMeasure Depth
        {
            get
            {
                return depth;
            }
        }
        public IfcPositiveLengthMeasure Width
        {
            get
            {
                return width;
            }
        }
        public IfcPositiveLengthMeasure Thickness
        {
            get
            {
                return thickness;
            }
        }
        public IfcPositiveLengthMeasure FilletRadius
        {
            get
            {
                return filletRadius;
            }
        }
        public IfcPositiveLengthMeasure EdgeRadius
        {
            get
            {
                return edgeRadius;
            }
        }
        public IfcPlaneAngleMeasure LegSlope
        {
            get
            {
                return legSlope;
            }
        }
        public IfcPositiveLengthMeasure CentreOfGravityInX
        {
            get
            {
                return centreOfGravityInX;
            }
        }
        public IfcPositiveLengthMeasure CentreOfGravityInY
        {
            get
            {
                return centreOfGravityInY;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base consumes its attributes first; raised nesting keeps it from treating its
            // own last attribute as the end of the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            String binaryStr;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                depth = new IfcPositiveLengthMeasure(binaryStr);
            // Width is optional even though it sits between two required attributes.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                width = new IfcPositiveLengthMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                thickness = new IfcPositiveLengthMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                filletRadius = new IfcPositiveLengthMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                edgeRadius = new IfcPositiveLengthMeasure(binaryStr);
            // Leg slope is parsed as a plane angle measure, not as a length.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                legSlope = new IfcPlaneAngleMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                centreOfGravityInX = new IfcPositiveLengthMeasure(binaryStr);
            // Only the last attribute, centreOfGravityInY, switches to KommaParen, and only when
            // nesting is zero, that is, when no derived class is reading further attributes after
            // it.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                centreOfGravityInY = new IfcPositiveLengthMeasure(binaryStr);
        }

    #endregion

}

}

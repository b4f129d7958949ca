/*
 * Holds the five length attributes of an I-shaped profile on top of the attributes inherited from
 * IfcParameterizedProfileDef. ReadStep fills them from a STEP record, and DoDebug prints them.
 * Both methods first let the base class handle its attributes with nesting raised, so the base
 * knows it is not the outermost reader or printer. They then continue with this class's attributes
 * in record order. The fields stay null until ReadStep fills them, and the getters return them as
 * they are.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcIShapeProfileDef : IfcParameterizedProfileDef // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcPositiveLengthMeasure overallWidth = null;
        private IfcPositiveLengthMeasure overallDepth = null;
        private IfcPositiveLengthMeasure webThickness = null;
        private IfcPositiveLengthMeasure flangeThickness = null;
        private IfcPositiveLengthMeasure filletRadius = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call keeps the base from printing the closing
            // parenthesis, which this level prints itself once its own attributes are out.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Printed in the same order as ReadStep reads them; firstAttrib is shared by
            // reference, so each call sees the state left by the attributes before it, including
            // those the base printed.
            DebugType(overallWidth, ref ds.firstAttrib);
            DebugType(overallDepth, ref ds.firstAttrib);
            DebugType(webThickness, ref ds.firstAttrib);
            DebugType(flangeThickness, ref ds.firstAttrib);
            DebugType(filletRadius, ref ds.firstAttrib);

            // Only the outermost call, where nesting is back at zero, ends the record line.
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCISHAPEPROFILEDEF";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcPositiveLengthMeasure OverallWidth
        {
            get
            {
                return overallWidth;
            }
        }
        public IfcPositiveLengthMeasure OverallDepth
        {
            get
            {
                return overallDepth;
            }
        }
        public IfcPositiveLengthMeasure WebThickness
        {
            get
            {
                return webThickness;
            }
        }
        public IfcPositiveLengthMeasure FlangeThickness
        {
            get
            {
                return flangeThickness;
            }
        }
        public IfcPositiveLengthMeasure FilletRadius
        {
            get
            {
                return filletRadius;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads its attributes first because they come first in the record; with
            // nesting raised it does not treat its own last attribute as the end of the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            String binaryStr;

            // A field is assigned only when the reader returns true, so an attribute that is not
            // read leaves it null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                overallWidth = new IfcPositiveLengthMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                overallDepth = new IfcPositiveLengthMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                webThickness = new IfcPositiveLengthMeasure(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                flangeThickness = new IfcPositiveLengthMeasure(binaryStr);
            // Fillet radius is this entity's last attribute, so only when this is the outermost
            // read (nesting zero) does its delimiter become KommaParen; a derived class reading
            // with nesting raised keeps Komma because more attributes follow.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            // Unlike the four attributes before it, this one is read as Optional.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                filletRadius = new IfcPositiveLengthMeasure(binaryStr);
        }

    #endregion

}

}

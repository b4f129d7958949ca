/*
 * Stores one light distribution sample: a main plane angle, a list of secondary plane angles and a
 * list of luminous intensity values, each parsed from text into measure types. ReadStep reads the
 * three attributes directly, without a base call, and builds each list item by item. DoDebug
 * prints the main angle and then each list. It opens and closes a list's output only when
 * DebugListOpen allows it.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcLightDistributionData : IfcEntity // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcPlaneAngleMeasure mainPlaneAngle = null;
        /// <summary>
        /// Both lists are null until ReadStep opens them, and then hold one measure for each item
        /// read.
        /// </summary>
        private ListOf_IfcPlaneAngleMeasure_1_n secondaryPlaneAngle = null;
        private ListOf_IfcLuminousIntensityDistributionMeasure_1_n luminousIntensity = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(mainPlaneAngle, ref ds.firstAttrib);
            // Each list gets its own first-item flag, separate from firstAttrib.
            bool firstItem = true;
            if (DebugListOpen(SecondaryPlaneAngle, ref ds.firstAttrib))
            {
                foreach (IfcPlaneAngleMeasure arrayItem in SecondaryPlaneAngle)
                    DebugType(arrayItem, ref firstItem);
                System.Console.Write(")");
            }
            // Reset so the intensity list does not inherit the state left by the angle list.
            firstItem = true;
            if (DebugListOpen(LuminousIntensity, ref ds.firstAttrib))
            {
                foreach (IfcLuminousIntensityDistributionMeasure arrayItem in LuminousIntensity)
                    DebugType(arrayItem, ref firstItem);
                System.Console.Write(")");
            }

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCLIGHTDISTRIBUTIONDATA";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcPlaneAngleMeasure MainPlaneAngle
        {
            get
            {
                return mainPlaneAngle;
            }
        }
        public ListOf_IfcPlaneAngleMeasure_1_n SecondaryPlaneAngle
        {
            get
            {
                return secondaryPlaneAngle;
            }
        }
        public ListOf_IfcLuminousIntensityDistributionMeasure_1_n LuminousIntensity
        {
            get
            {
                return luminousIntensity;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            String binaryStr;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                mainPlaneAngle = new IfcPlaneAngleMeasure(binaryStr);
            // The first list is never the last attribute, so it ends with plain Komma regardless
            // of nesting.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, curDelimiter))
            {
                secondaryPlaneAngle = new ListOf_IfcPlaneAngleMeasure_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    // ReadAttrib returns raw text for each item, which becomes a new
                    // IfcPlaneAngleMeasure; items not read are skipped, and isLast ends the loop.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out binaryStr, ref isLast))
                        secondaryPlaneAngle.Add(new IfcPlaneAngleMeasure(binaryStr));
                }
                rs.reader.ReadListEnd(curDelimiter);
            }
            // The intensity list is last, so at the outermost level its end may be the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, curDelimiter))
            {
                luminousIntensity = new ListOf_IfcLuminousIntensityDistributionMeasure_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    // Same item loop as for the angles, producing
                    // IfcLuminousIntensityDistributionMeasure values.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out binaryStr, ref isLast))
                        luminousIntensity.Add(new IfcLuminousIntensityDistributionMeasure(binaryStr));
                }
                rs.reader.ReadListEnd(curDelimiter);
            }
        }

    #endregion

}

}

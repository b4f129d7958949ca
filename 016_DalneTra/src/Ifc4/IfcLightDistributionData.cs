/*
 * Reads one light distribution data record from STEP text and prints it for debugging: a main
 * plane angle followed by two required lists of measures. ReadStep fills the fields in schema
 * order, and the property getters and DoDebug expose what it stored. A list whose ReadListBegin
 * returns false stays null, so callers and DoDebug can meet null lists.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// 
    /// <para>
    /// &lt;278063 IfcLightDistributionData&gt;= 
    /// &lt;!481 LIGHTING_ASSETS.IfcLightDistributionDataInst&gt;
    /// ENTITY IfcLightDistributionData; 
    /// &lt;278064 MainPlaneAngle&gt;   : IfcPlaneAngleMeasure;
    /// &lt;278065 SecondaryPlaneAngle&gt;   : LIST [1 : ?] OF 
    /// IfcPlaneAngleMeasure;
    /// &lt;278066 LuminousIntensity&gt;   : LIST [1 : ?] OF 
    /// IfcLuminousIntensityDistributionMeasure;
    /// END_ENTITY; -- IfcLightDistributionData
    /// </para>
    /// </summary>
    public class IfcLightDistributionData : IfcEntity
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcPlaneAngleMeasure mainPlaneAngle;

        /// <summary>
        /// the corresponding IFC attribute is marked as required, SO 1 - n
        /// </summary>
        private ListOf_IfcPlaneAngleMeasure_1_n secondaryPlaneAngle;

        /// <summary>
        /// the corresponding IFC attribute is marked as required, SO 1 - n
        /// </summary>
        private ListOf_IfcLuminousIntensityDistributionMeasure_1_n luminousIntensity;

        /// <summary>
        /// Nesting is raised around the base call so the base output does not close the line; only
        /// the outermost call writes the closing ")".
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(mainPlaneAngle, ref ds.firstAttrib);
            // The list elements use their own separator flag, so the first element of each list
            // gets no leading separator, while ds.firstAttrib keeps tracking separators between
            // attributes.
            bool first = true;
            // The closing ")" below is written only when DebugListOpen returned true, so a list
            // that was not printed is never closed.
            if (IfcEntity.DebugListOpen(SecondaryPlaneAngle, ref ds.firstAttrib))
            {
                foreach (IfcPlaneAngleMeasure elm in SecondaryPlaneAngle)
                    IfcType.DebugType(elm, ref first); 
                Console.Write(")");
            }
            // The flag is reset so the second list also starts without a leading separator.
            first = true;
            if (IfcEntity.DebugListOpen(LuminousIntensity, ref ds.firstAttrib))
            {
                foreach (IfcLuminousIntensityDistributionMeasure elm in LuminousIntensity)
                    IfcType.DebugType(elm, ref first); 
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLIGHTDISTRIBUTIONDATA"; }

        public IfcPlaneAngleMeasure MainPlaneAngle { get { return mainPlaneAngle; } }

        public ListOf_IfcPlaneAngleMeasure_1_n SecondaryPlaneAngle { get { return secondaryPlaneAngle; } }

        public ListOf_IfcLuminousIntensityDistributionMeasure_1_n LuminousIntensity { get { return luminousIntensity; } }

        /// <summary>
        /// Unlike the subclasses in this namespace, this method neither calls base.ReadStep nor
        /// changes the reader nesting, because this entity adds all of its attributes directly on
        /// IfcEntity.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string str))
                mainPlaneAngle = new IfcPlaneAngleMeasure(str);
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                secondaryPlaneAngle = new ListOf_IfcPlaneAngleMeasure_1_n();
                bool finished = false;
                // Each element is read with KommaParen because an element may end with a comma or
                // with the list's closing parenthesis; the loop runs until ReadAttrib sets
                // finished, and an element it reports as not read is skipped rather than added.
                while (!finished)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out str, ref finished))
                        secondaryPlaneAngle.Add(new IfcPlaneAngleMeasure(str));
                }
                // The delimiter after the list is Komma here because another attribute still
                // follows in the record.
                rs.reader.ReadListEnd(delim);
            }
            // This is the last attribute, so the record's closing parenthesis follows it only when
            // the entity is read at top level (nesting 0).
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                luminousIntensity = new ListOf_IfcLuminousIntensityDistributionMeasure_1_n();
                bool finished = false;
                while (!finished)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out str, ref finished))
                        luminousIntensity.Add(new IfcLuminousIntensityDistributionMeasure(str));
                }
                rs.reader.ReadListEnd(delim);
            }
        }

    } // class IfcLightDistributionData
}  // namespace Ifc4

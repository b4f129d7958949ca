/*
 * Reads a light intensity distribution from STEP text: a distribution curve enum followed by a
 * required list of references to light distribution data records. The list holds IfcId references,
 * not loaded objects, and DoDebug prints those ids as they were read.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// 
    /// <para>
    /// &lt;278062 IfcLightIntensityDistribution&gt;= 
    /// &lt;!504 LIGHTING_ASSETS.IfcLightIntensityDistributionInst&gt;(PHYSICAL_MEASURE.IfcLuminousIntensityMeasure (candela) )
    /// ENTITY IfcLightIntensityDistribution; 
    /// &lt;278067 LightDistributionCurve&gt;   
    ///  : IfcLightDistributionCurveEnum; 
    /// &lt;278068 DistributionData&gt;   
    ///  : LIST [1 : ?] OF IfcLightDistributionData; 
    /// END_ENTITY; -- IfcLightIntensityDistribution
    /// </para>
    /// </summary>
    public class IfcLightIntensityDistribution : IfcEntity
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcLightDistributionCurveEnum lightDistributionCurve;

        /// <summary>
        /// the corresponding IFC attribute is marked as required,
        /// SO 1 - n
        /// </summary>
        private ListOf_IfcLightDistributionData_1_n distributionData;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The "G" format prints the enum member name, so an unparsed value shows as the enum's
            // default member.
            IfcEntity.DebugEnum(lightDistributionCurve.ToString("G"), ref ds.firstAttrib);
            bool first = true;
            if (IfcEntity.DebugListOpen(DistributionData, ref ds.firstAttrib))
            {
                // Elements are printed as references; the records they point to are not resolved
                // here.
                foreach (IfcId elm in DistributionData)
                    DebugIfcId(elm, ref first); 
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLIGHTINTENSITYDISTRIBUTION"; }

        public IfcLightDistributionCurveEnum LightDistributionCurve { get { return lightDistributionCurve; } }

        public ListOf_IfcLightDistributionData_1_n DistributionData { get { return distributionData; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // If Enum.TryParse fails, it sets lightDistributionCurve to the enum's default (zero)
            // value rather than leaving the earlier value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string str))
                Enum.TryParse<IfcLightDistributionCurveEnum>(str, out lightDistributionCurve);
            // The list is the final attribute, so at top level it is followed by the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                distributionData = new ListOf_IfcLightDistributionData_1_n();
                bool finished = false;
                while (!finished)
                {
                    // Only the id of each referenced record is kept, and an element reported as
                    // not read is left out of the list.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, 
                        out IfcId el, ref finished))
                        distributionData.Add(el);
                }
                rs.reader.ReadListEnd(delim);
            }
        }

    } // class IfcLightIntensityDistribution
}  // namespace Ifc4

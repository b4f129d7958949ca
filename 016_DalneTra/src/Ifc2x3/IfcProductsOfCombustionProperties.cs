/*
 * Adds four optional combustion measures to IfcMaterialProperties: a specific heat capacity and
 * three positive ratio values. ReadStep raises rs.reader.nesting while the base reads its
 * attributes, then reads the four in record order. Only the last one, cO2Content, uses KommaParen,
 * and only at nesting 0. DoDebug prints the four in the same order after the inherited attributes,
 * and the outermost call writes the closing parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProductsOfCombustionProperties : IfcMaterialProperties
    {
        private IfcSpecificHeatCapacityMeasure specificHeatCapacity; // OPTIONAL;
        private IfcPositiveRatioMeasure n20Content; // OPTIONAL;
        private IfcPositiveRatioMeasure cOContent; // OPTIONAL;
        private IfcPositiveRatioMeasure cO2Content; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(specificHeatCapacity, ref ds.firstAttrib);
            IfcType.DebugType(n20Content, ref ds.firstAttrib);
            IfcType.DebugType(cOContent, ref ds.firstAttrib);
            IfcType.DebugType(cO2Content, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPRODUCTSOFCOMBUSTIONPROPERTIES";
        }

        public IfcSpecificHeatCapacityMeasure SpecificHeatCapacity
        {
            get { return specificHeatCapacity; }
        }

        public IfcPositiveRatioMeasure N20Content
        {
            get { return n20Content; }
        }

        public IfcPositiveRatioMeasure COContent
        {
            get { return cOContent; }
        }

        public IfcPositiveRatioMeasure CO2Content
        {
            get { return cO2Content; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // With the nesting raised, the base reads its final attribute with a comma delimiter,
            // because these four attributes still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string r;
            // Each optional attribute is constructed only when ReadNextAttrib returns true;
            // otherwise its field keeps its default value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                specificHeatCapacity = new IfcSpecificHeatCapacityMeasure(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                n20Content = new IfcPositiveRatioMeasure(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                cOContent = new IfcPositiveRatioMeasure(r);
            }
            // At nesting 0 the fourth value ends the record, so it is read with KommaParen, while
            // the three before it use a comma.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                cO2Content = new IfcPositiveRatioMeasure(r);
            }
        }
    }
}

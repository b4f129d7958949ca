/*
 * Reads and prints four optional material measures, a specific heat capacity and three positive
 * ratios, after the attributes handled by IfcMaterialProperties. ReadStep raises nesting around
 * the base call so the base ends its part with a comma, then reads the four values in order.
 * DoDebug prints them in the same order after the base values, and only the outermost call ends
 * the line.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProductsOfCombustionProperties : IfcMaterialProperties
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(specificHeatCapacity, ref ds.firstAttrib);
            IfcType.DebugType(n20Content, ref ds.firstAttrib);
            IfcType.DebugType(cOContent, ref ds.firstAttrib);
            IfcType.DebugType(cO2Content, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPRODUCTSOFCOMBUSTIONPROPERTIES"; }

        private IfcSpecificHeatCapacityMeasure specificHeatCapacity;
        public IfcSpecificHeatCapacityMeasure SpecificHeatCapacity { get { return specificHeatCapacity; } }

        private IfcPositiveRatioMeasure n20Content;
        public IfcPositiveRatioMeasure N20Content { get { return n20Content; } }

        private IfcPositiveRatioMeasure cOContent;
        public IfcPositiveRatioMeasure COContent { get { return cOContent; } }

        private IfcPositiveRatioMeasure cO2Content;
        public IfcPositiveRatioMeasure CO2Content { get { return cO2Content; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            // Each measure is built from the attribute text only when ReadNextAttrib reports a
            // value; otherwise the field is left unchanged.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                specificHeatCapacity = new IfcSpecificHeatCapacityMeasure(tempstr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                n20Content = new IfcPositiveRatioMeasure(tempstr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                cOContent = new IfcPositiveRatioMeasure(tempstr);
            // Only the fourth value may close the entity. For a top-level entity nesting is 0 here
            // and it must end with ')', while a subclass calling with nesting 1 expects a comma.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                cO2Content = new IfcPositiveRatioMeasure(tempstr);
        }
    }
}

/*
 * Holds a colour as three normalised ratio measures, red, green and blue, read in that order from
 * a STEP entity after the inherited attributes. The class also offers read-only accessors and a
 * console debug dump. Nesting counters mark which class is outermost, so only that class closes
 * the entity's attribute list.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcColourRgb : IfcColourSpecification
    {
        private IfcNormalisedRatioMeasure red;
        private IfcNormalisedRatioMeasure green;
        private IfcNormalisedRatioMeasure blue;

        /// <summary>
        /// Inherited attributes print first, then red, green and blue. Nesting is raised around the
        /// base call so the base does not print the closing parenthesis; only the outermost call
        /// prints it.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(red, ref ds.firstAttrib);
            IfcType.DebugType(green, ref ds.firstAttrib);
            IfcType.DebugType(blue, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }

        public override string TypeString()
        {
            return "IFCCOLOURRGB";
        }

        public IfcNormalisedRatioMeasure Red => red;

        public IfcNormalisedRatioMeasure Green => green;

        public IfcNormalisedRatioMeasure Blue => blue;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string val;
            // Red and green are never the last attribute, so they always end in a plain comma.
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val)) {red = new IfcNormalisedRatioMeasure(val);}
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val)) {green = new IfcNormalisedRatioMeasure(val);}
            // Blue ends the entity only when this class is the outermost reader (nesting 0), so
            // only then may it be followed by the closing parenthesis.
            if(rs.reader.nesting == 0) {delim = RStepDelimiter.KommaParen;}
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val)) {blue = new IfcNormalisedRatioMeasure(val);}



        }
    }
}

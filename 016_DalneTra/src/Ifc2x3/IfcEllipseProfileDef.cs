/*
 * Holds an ellipse profile's two semi-axis lengths. They are read from a STEP record after the
 * attributes of the parameterized profile base, and they are printed for debugging. ReadStep and
 * DoDebug both run the base first with nesting raised by one, so the base knows more attributes
 * follow. Each then handles the two own values in declared order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcEllipseProfileDef : IfcParameterizedProfileDef
    {
        private IfcPositiveLengthMeasure semiAxis1;
        private IfcPositiveLengthMeasure semiAxis2;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Own values print after everything the base printed, in the same order they are read.
            IfcType.DebugType(semiAxis1, ref ds.firstAttrib);
            IfcType.DebugType(semiAxis2, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCELLIPSEPROFILEDEF";
        }

        public IfcPositiveLengthMeasure SemiAxis1
        {
            get { return semiAxis1; }
        }

        public IfcPositiveLengthMeasure SemiAxis2
        {
            get { return semiAxis2; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string attrValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                semiAxis1 = new IfcPositiveLengthMeasure(attrValue);
            }
            // Only when this class is the outermost reader (nesting 0) does SemiAxis2 end the
            // record, so only then is it read with the delimiter that also accepts the closing
            // parenthesis. A subclass reading through here leaves nesting at 1, so it gets a plain
            // comma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                semiAxis2 = new IfcPositiveLengthMeasure(attrValue);
            }
        }
    }
}

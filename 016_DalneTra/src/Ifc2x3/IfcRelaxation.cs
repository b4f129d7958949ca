/*
 * Reads and prints two normalised ratio measures, the relaxation value and the initial stress. It
 * derives directly from IfcEntity and never calls base.ReadStep or raises the reader's nesting.
 * Its ReadStep reads only these two values. Each measure is built from the text only when the
 * reader reports a value.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelaxation : IfcEntity
    {
        IfcNormalisedRatioMeasure relaxationValue;
        IfcNormalisedRatioMeasure initialStress;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(relaxationValue, ref ds.firstAttrib);
            IfcType.DebugType(initialStress, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELAXATION";
        }
        public IfcNormalisedRatioMeasure RelaxationValue { get { return relaxationValue; } }
        public IfcNormalisedRatioMeasure InitialStress { get { return initialStress; } }

        //Constructor
        public IfcRelaxation() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string relaxationValueText))
                relaxationValue = new IfcNormalisedRatioMeasure(relaxationValueText);
            // initialStress is the last attribute, so at nesting 0 it is read with KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string initialStressText))
                initialStress = new IfcNormalisedRatioMeasure(initialStressText);
        }
    }
}

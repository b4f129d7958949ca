/*
 * Reads the sizes in X and Y as two length measures after the base geometric-item attributes, and
 * prints them in the debug output.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPlanarExtent : IfcGeometricRepresentationItem
    {
        private IfcLengthMeasure sizeInX; public IfcLengthMeasure SizeInX { get { return sizeInX; } }
        private IfcLengthMeasure sizeInY; public IfcLengthMeasure SizeInY { get { return sizeInY; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(sizeInX, ref ds.firstAttrib);
            IfcType.DebugType(sizeInY, ref ds.firstAttrib);

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPLANAREXTENT"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            string valueAsString;
            // SizeInX is always followed by SizeInY, so it always uses Komma.
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                sizeInX = new IfcLengthMeasure(valueAsString);
            // The switch comes after SizeInX, so at top level only SizeInY takes KommaParen. When
            // IfcPlanarBox reads through this class, nesting is above zero and both sizes use
            // Komma.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                sizeInY = new IfcLengthMeasure(valueAsString);
        } // ReadStep


    }
}

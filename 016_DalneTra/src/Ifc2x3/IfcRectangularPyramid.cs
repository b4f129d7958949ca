/*
 * Reads and prints a pyramid's three required sizes, XLength, YLength and Height, after the
 * inherited solid-primitive attributes. The base runs first with nesting raised, so its output and
 * parsing stay part of this entity's record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRectangularPyramid : IfcCsgPrimitive3D
    {
        private IfcPositiveLengthMeasure xLength;
        private IfcPositiveLengthMeasure yLength;
        private IfcPositiveLengthMeasure height;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcSolidModel
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(xLength, ref ds.firstAttrib);
            DebugType(yLength, ref ds.firstAttrib);
            DebugType(height, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")"); // IfcRoot/IfcSolidModel
        }

        public override string TypeString()
        {
            return "IFCRECTANGULARPYRAMID";
        }

        public IfcPositiveLengthMeasure XLength { get { return xLength; } }
        public IfcPositiveLengthMeasure YLength { get { return yLength; } }
        public IfcPositiveLengthMeasure Height { get { return height; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcSolidModel
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // All three sizes are required and read in STEP order; the first two keep Komma
            // because more attributes follow them.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out string value))
            {
                xLength = new IfcPositiveLengthMeasure(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                yLength = new IfcPositiveLengthMeasure(value);
            }
            // Height is last, so at nesting 0 it is read with KommaParen and closes the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                height = new IfcPositiveLengthMeasure(value);
            }
        }
    }
}

/*
 * Reads and prints a right circular cone's height and bottom radius, after the attributes read by
 * IfcCsgPrimitive3D. Both are required positive length measures. Each measure is built from the
 * reader's text only when a value was read, and DoDebug prints them in the same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRightCircularCone : IfcCsgPrimitive3D
    {
        IfcPositiveLengthMeasure height;
        IfcPositiveLengthMeasure bottomRadius;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(height, ref ds.firstAttrib);
            IfcType.DebugType(bottomRadius, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRIGHTCIRCULARCONE";
        }
        public IfcPositiveLengthMeasure Height { get { return height; } }
        public IfcPositiveLengthMeasure BottomRadius { get { return bottomRadius; } }

        //Constructor
        public IfcRightCircularCone() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting during the base read stops the base classes from treating their last
            // attribute as the end of the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string heightText))
                height = new IfcPositiveLengthMeasure(heightText);
            // The bottom radius ends the record, so at nesting 0 it is read with KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string bottomRadiusText))
                bottomRadius = new IfcPositiveLengthMeasure(bottomRadiusText);
        }
    }
}

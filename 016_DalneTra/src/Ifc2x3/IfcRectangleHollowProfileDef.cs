/*
 * Adds a wall thickness and optional inner and outer fillet radii to a rectangle profile. Reading
 * and printing first run the rectangle profile's code with nesting raised, so XDim and YDim are
 * handled as ordinary comma-separated attributes. The three values here follow in that order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        private IfcPositiveLengthMeasure wallThickness;
        private IfcPositiveLengthMeasure innerFilletRadius;
        private IfcPositiveLengthMeasure outerFilletRadius;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcProfileDef, IfcParameterizedProfileDef, IfcRectangleProfileDef
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(wallThickness, ref ds.firstAttrib);
            DebugType(innerFilletRadius, ref ds.firstAttrib);
            DebugType(outerFilletRadius, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")"); // IfcRoot/IfcProfileDef
        }

        public override string TypeString()
        {
            return "IFCRECTANGLEHOLLOWPROFILEDEF";
        }

        public IfcPositiveLengthMeasure WallThickness { get { return wallThickness; } }
        public IfcPositiveLengthMeasure InnerFilletRadius { get { return innerFilletRadius; } }
        public IfcPositiveLengthMeasure OuterFilletRadius { get { return outerFilletRadius; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcProfileDef, IfcParameterizedProfileDef, IfcRectangleProfileDef
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // Wall thickness is required; the two radii are optional, so a field whose
            // ReadNextAttrib returns false is left unassigned.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out string value))
            {
                wallThickness = new IfcPositiveLengthMeasure(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out value))
            {
                innerFilletRadius = new IfcPositiveLengthMeasure(value);
            }
            // The delimiter is switched only before the last attribute, so at nesting 0 the reader
            // also consumes the record's closing parenthesis after OuterFilletRadius.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out value))
            {
                outerFilletRadius = new IfcPositiveLengthMeasure(value);
            }
        }
    }
}

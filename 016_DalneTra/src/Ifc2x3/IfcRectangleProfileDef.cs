/*
 * Holds a rectangle profile's two required dimensions, XDim then YDim, after the inherited
 * parameterized-profile attributes. It is also a base class: IfcRectangleHollowProfileDef calls it
 * with nesting raised, and in that case YDim is read with a plain comma instead of closing the
 * record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRectangleProfileDef : IfcParameterizedProfileDef
    {
        private IfcPositiveLengthMeasure xDim;
        private IfcPositiveLengthMeasure yDim;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcProfileDef, IfcParameterizedProfileDef
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(xDim, ref ds.firstAttrib);
            DebugType(yDim, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")"); // IfcRoot/IfcProfileDef
        }

        public override string TypeString()
        {
            return "IFCRECTANGLEPROFILEDEF";
        }

        public IfcPositiveLengthMeasure XDim { get { return xDim; } }
        public IfcPositiveLengthMeasure YDim { get { return yDim; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcProfileDef, IfcParameterizedProfileDef
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out string value))
            {
                xDim = new IfcPositiveLengthMeasure(value);
            }
            // Example: for a plain rectangle profile nesting is 0 and YDim closes the record; for
            // a hollow profile nesting is 1 and three more attributes follow.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                yDim = new IfcPositiveLengthMeasure(value);
            }
        }
    }
}

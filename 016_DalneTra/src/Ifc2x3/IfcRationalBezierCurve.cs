/*
 * Extends a Bezier curve with a list of real weights, which are printed for debugging and parsed
 * from a STEP list that follows the inherited curve attributes. The base reads first with nesting
 * raised, then the weights list is read as the record's final attribute.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRationalBezierCurve : IfcBezierCurve
    {
        private ListOf_IfcReal_2_n weightsData;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcCurve, IfcBoundedCurve
            base.DoDebug(ref ds);
            ds.nesting--;

            // Tracks separators between list elements, apart from ds.firstAttrib, which tracks
            // separators between attributes.
            bool first = true;

            if (DebugListOpen(WeightsData, ref ds.firstAttrib))
            {
                foreach (IfcReal e in WeightsData) DebugType(e, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")"); // IfcRoot
        }

        public override string TypeString()
        {
            return "IFCRATIONALBEZIERCURVE";
        }

        public ListOf_IfcReal_2_n WeightsData { get { return weightsData; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcCurve, IfcBoundedCurve
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // The list is the last attribute, so at nesting 0 the delimiter after it is the
            // record's closing parenthesis.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                weightsData = new ListOf_IfcReal_2_n();
                bool last = false;
                while (!last)
                {
                    // Each element uses KommaParen, so the list's closing parenthesis sets last
                    // and ends the loop; an element for which ReadAttrib returns false is not
                    // added.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,
                        out string value, ref last))
                    {
                        weightsData.Add(new IfcReal(value));
                    }
                }
                rs.reader.ReadListEnd(d);
            }
        }
    }
}

/*
 * Adds a list of real weights to a Bezier curve, reading it from STEP and printing it for
 * debugging. Both methods call the base version first with the nesting counter raised, so
 * inherited attributes come first. When the counter is back at zero, the weights are treated as
 * the entity's last attribute, ending at the closing parenthesis.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// The use of rational B-spline curves allows for the definition of non-free form curves, such as circles or
    /// ellipses. It is used whenever analytical curve shapes are defined.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcRationalBezierCurve : IfcBezierCurve
    {
        private ListOf_IfcReal_2_n weightsData;   // [2:?]

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate flag for list items, so the first weight gets no separator while
            // ds.firstAttrib keeps tracking the entity's attributes.
            var first = true;
            if (DebugListOpen(WeightsData, ref ds.firstAttrib)) {
                foreach (var val in WeightsData) {
                    IfcType.DebugType(val, ref first);
                }
                // Closes the list that DebugListOpen opened. It is printed only when DebugListOpen
                // returned true.
                System.Console.Write(")");
            }

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCRATIONALBEZIERCURVE";
        }

        //===============================================================
        // Properties

        public ListOf_IfcReal_2_n WeightsData
        { get { return weightsData; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            // List of IfcReal
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del)) {
                // A fresh list on each read, so weights from an earlier read are not kept.
                weightsData = new ListOf_IfcReal_2_n();
                var stop = false;
                while (!stop) {
                    // Each item ends at a comma or at the list's closing parenthesis, where stop
                    // is set and the loop ends. For example, "(1.0,0.5)" adds two entries.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,
                            out string str, ref stop)) {
                        weightsData.Add(new IfcReal(str));
                    }
                }
                // Consumes the delimiter after the list, which is the entity's closing parenthesis
                // at the outermost level.
                rs.reader.ReadListEnd(del);
            }
        }

    }  // End class
}  // End namespace

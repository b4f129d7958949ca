namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcRationalBSplineSurfaceWithKnots extension to the IfcBSplineSurfaceWithKnots adds the optional list of weights, WeightsData.
    /// 
    /// This optional list applies a weight value to each control point within the control point data.
    /// 
    /// NOTE  Only in the case of all weights being equal to 1.0, the surface is non-rational, in which case the use of the IfcBSplineSurfaceWithKnots entity is recommended instead.
    /// 
    /// If the weights are not all equal, then the surface is rational in geometry and parameterization.
    /// 
    /// In either case (all weights equal or not equal) the rationality with respect to parameterization is due to parameterization by cumulative chord length and control points that are not uniformly spaced.
    public class IfcRationalBSplineSurfaceWithKnots : IfcBSplineSurfaceWithKnots
    {
        private ListOf_ListOf_IfcReal_2_n_2_n weightsData;

        /// <summary>
        /// Writes the weights as a nested list, one parenthesised row per inner list, after the
        /// inherited attributes.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (DebugListOpen(WeightsData, ref ds.firstAttrib))
            {
                bool first1 = true;
                 foreach(ListOf_IfcReal_2_n item_1 in WeightsData)
                 {
                    // Separates rows by hand because each row is opened here, not by
                    // DebugListOpen; first2 is reset per row so commas inside a row start fresh.
                    if (!first1) Console.Write(", ");
                    first1 = false;
                    Console.Write("(");
                    bool first2 = true;
                    foreach(IfcReal item_2 in item_1)
                    {
                        IfcType.DebugType(item_2, ref first2);
                    }
                    Console.Write(")");
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRATIONALBSPLINESURFACEWITHKNOTS";

        public ListOf_ListOf_IfcReal_2_n_2_n WeightsData { get => weightsData;}
        /// <summary>
        /// Reads the weights as a list of lists, each inner list being one row of reals, after the
        /// inherited attributes.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma; 
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                weightsData = new ListOf_ListOf_IfcReal_2_n_2_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    // Ends the loop unless an inner list is found and ReadListEndList reports more
                    // rows; a missing inner list therefore stops the outer loop and does not spin.
                    lastAttrib = true;
                    // The inner list begin uses the outer delimiter.
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
                    {
                        var listOf_IfcReal_2_n_2 = new ListOf_IfcReal_2_n();
                        bool lastAttrib_2 = false;
                        while (!lastAttrib_2)
                        {
                            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string AttribStr, ref lastAttrib_2))
                            {
                                listOf_IfcReal_2_n_2.Add(new IfcReal(AttribStr));
                            }
                        }
                        weightsData.Add(listOf_IfcReal_2_n_2);
                        // The return value decides whether another row follows; the rows are
                        // separated by a comma and the last one is followed by the closing
                        // parenthesis.
                        lastAttrib = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public IfcRationalBSplineSurfaceWithKnots() : base() {}
    }

}

namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcRationalBSplineCurveWithKnots extends IfcBSplineCurveWithKnots by a list of weights assigned each control point of the curve.
    /// 
    /// NOTE  Only in the case of all weights being equal to 1.0, the curve is non-rational with respect to geometry, but may be rational with respect to parameterization.
    /// 
    /// In case the weights are all not equal, the curve is rational both with respect to parameterization and geometry.
    /// 
    /// In either case (all weights equal or not equal) the rationality with respect to parameterization is due to parameterization by cumulative chord length and control points that are not uniformly spaced.
    public class IfcRationalBSplineCurveWithKnots : IfcBSplineCurveWithKnots
    {
        private ListOf_IfcReal_2_n weightsData;

        /// <summary>
        /// Prints the inherited attributes first, then the weights, so the order of the output
        /// matches the order of attributes in the STEP record.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call stops the base class from writing the closing
            // parenthesis; only the outermost class closes the record.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(WeightsData, ref ds.firstAttrib))
            {
                 // Each weight is written through DebugType with its own first flag, so commas are
                 // placed within the list and not against the outer attribute sequence.
                 foreach(IfcReal item_0 in WeightsData)
                 {
                    IfcType.DebugType(item_0, ref first);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRATIONALBSPLINECURVEWITHKNOTS";

        public ListOf_IfcReal_2_n WeightsData { get => weightsData;}
        /// <summary>
        /// Reads the inherited attributes first, then the weights list, which is the last attribute
        /// of this entity.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // The nesting counter tells each level whether it holds the final attribute; the base
            // class sees nesting above zero and ends its last attribute with a comma.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma; 
            // Only the outermost class expects the record's closing parenthesis after its final
            // attribute; within a subclass the list ends with a comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                weightsData = new ListOf_IfcReal_2_n();
                bool lastAttrib = false;
                // Empty items are read as Optional and skipped, so the list can hold fewer values
                // than there are positions written between the delimiters.
                while (!lastAttrib)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string AttribStr, ref lastAttrib))
                    {
                        weightsData.Add(new IfcReal(AttribStr));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public IfcRationalBSplineCurveWithKnots() : base() {}
    }

}

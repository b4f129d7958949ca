namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// An IfcRectangleProfileDef is a rectangular profile with the x direction corresponding to the local x Axis  (which means that the local y axis) defines the X-direction), and the y direction corresponding to the local y axis from the placement.
    ///
    /// Tags:         ifc4, profile, rectangular
    /// Change Log:
    /// - Addendum 1 - No changes to subtype; supertype attributes updated.
    /// INSTANCE DIAGRAM
    ///             *  Profile: IfcRectangleProfileDef
    ///           
    public class IfcRectangleProfileDef : IfcParameterizedProfileDef
    {
        private IfcPositiveLengthMeasure xDim;
        private IfcPositiveLengthMeasure yDim;

        /// <summary>
        /// Prints the profile's inherited attributes, then XDim and YDim.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(xDim, ref ds.firstAttrib);
            IfcType.DebugType(yDim, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRECTANGLEPROFILEDEF";

        public IfcPositiveLengthMeasure XDim { get => xDim;}
        public IfcPositiveLengthMeasure YDim { get => yDim;}
        /// <summary>
        /// The base reads the parameterized profile attributes; XDim and YDim follow in that order.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma; 
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string xDimStr)) xDim = new IfcPositiveLengthMeasure(xDimStr);
            // YDim is this entity's last attribute, so at the outermost level it is followed by
            // the record's closing parenthesis rather than a comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // A required value that fails to read leaves yDim null, because the assignment only
            // runs on success.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string yDimStr)) yDim = new IfcPositiveLengthMeasure(yDimStr);
        }

        public IfcRectangleProfileDef() : base() {}
    }

}

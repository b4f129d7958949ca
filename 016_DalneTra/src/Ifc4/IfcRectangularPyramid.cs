namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcRectangularPyramid is a rectangular pyramid, i.e. a block with a pointed top and a rectangular base, centred at the origin and with the main axes of the base of the pyramid in the direction of the global axes.
    ///
    /// NOTE  The direction of the z axis of the LCS of a rectangular pyramid normally points towards the negative base.
    ///
    /// Tags:         ifc4, rectangular, csg-primitive
    /// INSTANCE DIAGRAM
    ///             *  Geometry: IfcRectangularPyramid
    ///           
    public class IfcRectangularPyramid : IfcCsgPrimitive3D
    {
        private IfcPositiveLengthMeasure xLength;
        private IfcPositiveLengthMeasure yLength;
        private IfcPositiveLengthMeasure height;

        /// <summary>
        /// Prints the inherited placement attributes, then the base lengths and the height.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(xLength, ref ds.firstAttrib);
            IfcType.DebugType(yLength, ref ds.firstAttrib);
            IfcType.DebugType(height, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRECTANGULARPYRAMID";

        public IfcPositiveLengthMeasure XLength { get => xLength;}
        public IfcPositiveLengthMeasure YLength { get => yLength;}
        public IfcPositiveLengthMeasure Height { get => height;}
        /// <summary>
        /// Attributes follow the base class in the fixed order XLength, YLength, Height; reordering
        /// these reads would shift every value.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma; 
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string xLengthStr)) xLength = new IfcPositiveLengthMeasure(xLengthStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string yLengthStr)) yLength = new IfcPositiveLengthMeasure(yLengthStr);
            // Height is the last attribute, so only it may carry the closing parenthesis when this
            // class is the outermost.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string heightStr)) height = new IfcPositiveLengthMeasure(heightStr);
        }

        public IfcRectangularPyramid() : base() {}
    }

}

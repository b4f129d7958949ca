namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// Hollow rectangular profile with an XDim and YDim defining the outer limits of the rectangle (see IfcRectangleProfileDef), plus a wall thickness and optionally inner and outer fillet radii.
    ///
    /// Tags:         ifc4, profile, rectangular
    /// Where Rules:
    /// WR1  :   The wall thickness shall be smaller than half of the outer extent in x and y.
    /// INSTANCE DIAGRAM
    ///             *  Profile: IfcRectangleHollowProfileDef
    ///           
    public class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        private IfcPositiveLengthMeasure wallThickness;
        private IfcNonNegativeLengthMeasure innerFilletRadius;
        private IfcNonNegativeLengthMeasure outerFilletRadius;

        /// <summary>
        /// Appends wall thickness and the two fillet radii after the rectangle's dimensions, in the
        /// order they appear in the record.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // These three share ds.firstAttrib with the base attributes, so the comma placement
            // carries on from the inherited output.
            IfcType.DebugType(wallThickness, ref ds.firstAttrib);
            IfcType.DebugType(innerFilletRadius, ref ds.firstAttrib);
            IfcType.DebugType(outerFilletRadius, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRECTANGLEHOLLOWPROFILEDEF";

        public IfcPositiveLengthMeasure WallThickness { get => wallThickness;}
        public IfcNonNegativeLengthMeasure InnerFilletRadius { get => innerFilletRadius;}
        public IfcNonNegativeLengthMeasure OuterFilletRadius { get => outerFilletRadius;}
        /// <summary>
        /// Reads XDim and YDim through the base class, then wall thickness and the two optional
        /// fillet radii.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma; 
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string wallThicknessStr)) wallThickness = new IfcPositiveLengthMeasure(wallThicknessStr);
            // Only the last attribute may end the record; the delimiter switches after the inner
            // radius has been read.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string innerFilletRadiusStr)) innerFilletRadius = new IfcNonNegativeLengthMeasure(innerFilletRadiusStr);
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // An omitted outer radius leaves the field null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string outerFilletRadiusStr)) outerFilletRadius = new IfcNonNegativeLengthMeasure(outerFilletRadiusStr);
        }

        public IfcRectangleHollowProfileDef() : base() {}
    }

}

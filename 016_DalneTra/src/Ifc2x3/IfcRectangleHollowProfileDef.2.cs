using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// A rectangular profile definition which is parameterized in width and depth with a constant wall thickness
    /// radii at the corners.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// The position (representation, placement and orientation) of the rectangle. It can be specified by applying an
    /// explicit representation or placement definition (into the supertype IfcParameterizedProfileDef).
    ///</para>
    ///
    /// <para>
    /// Example of IFC2x3 instanciation:
    ///</para>
    ///
    /// <source>
    ///#330 = IFCRECTANGLEHOLLOWPROFILEDEF(.ROUNDED.,'Chs Sqd 200x8',#331,200.0000,200.0000,8.0000000,12.000000E-001);
    /// </source>
    ///
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        private IfcPositiveLengthMeasure wallThickness;
        private IfcPositiveLengthMeasure innerFilletRadius;  // opt
        private IfcPositiveLengthMeasure outerFilletRadius;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Nesting is raised so the base attributes print without closing the line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(wallThickness, ref ds.firstAttrib);
            // The inner radius is optional and may be null, and it is printed in its slot either
            // way.
            IfcType.DebugType(innerFilletRadius, ref ds.firstAttrib);
            IfcType.DebugType(outerFilletRadius, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCRECTANGLEHOLLOWPROFILEDEF";
        }

        //===============================================================
        // Properties

        public IfcPositiveLengthMeasure WallThickness
        { get { return wallThickness; } }

        public IfcPositiveLengthMeasure InnerFilletRadius
        { get { return innerFilletRadius; } }

        public IfcPositiveLengthMeasure OuterFilletRadius
        { get { return outerFilletRadius; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The first two attributes here are never last, so they always use the plain comma.
            var del = RStepDelimiter.Komma;
            string str;

            // WallThickness
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // In the sample instance, WallThickness is 8.0 after the dimensions 200.0 by
                // 200.0.
                wallThickness = new IfcPositiveLengthMeasure(str);
            }

            // InnerFilletRadius
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out str)) {
                innerFilletRadius = new IfcPositiveLengthMeasure(str);
            }

            // Only OuterFilletRadius can close the parameter list, so the delimiter switches just
            // before it.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            // OuterFilletRadius
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out str)) {
                outerFilletRadius = new IfcPositiveLengthMeasure(str);
            }
        }

    }  // End class
}  // End namespace

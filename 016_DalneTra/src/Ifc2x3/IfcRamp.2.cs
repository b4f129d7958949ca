using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// A ramp is a building element that is most commonly used to connect two floors or other structures at different
    /// elevations. Typically the ramp is unbroken and provides a slope for ease of transition between the two
    /// elevations. In many jurisdictions ramp slopes are limited to allow for easier access to people with disabilities
    /// (e.g., those restricted to using a wheelchair for mobility).
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// The ramp is able to connect floors spatial structure elements through its ConnectsTo relationship. In the
    /// geometrical position of the ramp the slope of the ramp is indicated to mark the actual up or down of the ramp.
    /// In most cases a ramp is connected to RampFlight or to a RampFlightLanding. It may also be directly connected to
    /// its connecting levels (or elements), if the ramp itself is unbroken.
    /// </para>
    /// </remarks>
    public class IfcRamp : IfcBuildingElement
    {
        private IfcRampTypeEnum shapeType;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Nesting is raised so the base classes leave the closing parenthesis to the outermost
            // type.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(shapeType.ToString("G"), ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCRAMP";
        }

        //===============================================================
        // Properties

        public IfcRampTypeEnum ShapeType
        { get { return shapeType; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads its attributes deeper, with the plain comma delimiter.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            // ShapeType is the last attribute, so at top level it must consume the closing
            // parenthesis.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // ShapeType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out str)) {
                // An unknown token leaves shapeType at the enum default, because TryParse
                // overwrites it on failure.
                Enum.TryParse(str, out shapeType);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                // Only the outermost call opens the entity, and a refused begin means nothing is
                // emitted.
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Entity
            if (!ts.IgnoreEnumsNotSet() || (shapeType != IfcRampTypeEnum.NOTDEFINED)) {
                ts.AddEnum("ShapeType", shapeType.ToString("G"));
            }

            // Closing
            if (ts.nesting == 0) {
                // Attached data must precede EntityEnd, and only the outermost level sends it.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace

/*
 * Holds a linear extrusion surface: a required direction reference and a required depth, added
 * after the swept surface attributes. ReadStep reads the direction id and then the depth, DoDebug
 * prints them, and GetExtrudedDirection resolves the id through ifcDB.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcSurfaceOfLinearExtrusion : IfcSweptSurface
    {
        private IfcId extrudedDirection;
        /// <summary>
        /// Stays null when ReadNextAttrib yields no value.
        /// </summary>
        private IfcLengthMeasure depth;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(extrudedDirection, ref ds.firstAttrib);
            Core.IfcType.DebugType(depth, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACEOFLINEAREXTRUSION";
        }

        public IfcId ExtrudedDirection
        {
            get
            {
                return this.extrudedDirection;
            }
        }

        /// <summary>
        /// Returns null when the id is unset or the stored entity is not an IfcDirection.
        /// </summary>
        public IfcDirection GetExtrudedDirection()
        {
            if (this.extrudedDirection != null)
                return ifcDB.GetEntity(this.extrudedDirection.DbId) as IfcDirection;
            else
                return null;
        }

        public IfcLengthMeasure Depth
        {
            get
            {
                return this.depth;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.extrudedDirection);

            // The depth closes the record at nesting zero, so it alone takes KommaParen.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            string attrib;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out attrib)) this.depth = new IfcLengthMeasure(attrib);
        }

    }
}

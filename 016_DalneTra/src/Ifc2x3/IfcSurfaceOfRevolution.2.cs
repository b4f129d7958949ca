/*
 * Holds a surface of revolution with one required attribute, the id of its axis placement.
 * ReadStep reads it after the swept surface attributes, DoDebug prints it, and GetAxisPosition
 * resolves it on demand.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcSurfaceOfRevolution : IfcSweptSurface
    {
        private IfcId axisPosition;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(axisPosition, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACEOFREVOLUTION";
        }

        public IfcId AxisPosition
        {
            get
            {
                return this.axisPosition;
            }
        }

        /// <summary>
        /// Returns null when the id is unset or when ifcDB holds something other than an
        /// IfcAxis1Placement under that id.
        /// </summary>
        public IfcAxis1Placement GetAxisPosition()
        {
            if (this.axisPosition != null)
                return ifcDB.GetEntity(this.axisPosition.DbId) as IfcAxis1Placement;
            else
                return null;
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            // With a single attribute at this level the delimiter is chosen up front: a top-level
            // record ends after the axis id, so KommaParen is used; a subclass reading would keep
            // the comma.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.axisPosition);
        }

    }
}

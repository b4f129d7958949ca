/*
 * Holds a subedge: an edge with a required reference to its parent edge, stored as an id. ReadStep
 * reads the parent after the edge base attributes, DoDebug prints it, and GetParentEdge resolves
 * it through ifcDB.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcSubedge : IfcEdge
    {
        private IfcId parentEdge;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(parentEdge, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSUBEDGE";
        }

        public IfcId ParentEdge
        {
            get
            {
                return this.parentEdge;
            }
        }

        /// <summary>
        /// Returns null for an unset id or when the stored entity is not an IfcEdge.
        /// </summary>
        public IfcEdge GetParentEdge()
        {
            if (this.parentEdge != null)
                return ifcDB.GetEntity(this.parentEdge.DbId) as IfcEdge;
            else
                return null;
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            // The parent edge is the only attribute at this level, so the delimiter is chosen
            // before the single read: KommaParen closes the record at nesting zero, and a comma is
            // used when a subclass is reading.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.parentEdge);
        }

    }
}

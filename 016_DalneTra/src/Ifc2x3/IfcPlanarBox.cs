/*
 * Extends a planar extent with a placement that is read either as an entity reference or as a
 * named type and is kept as an IfcAxis2Placement select value.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPlanarBox : IfcPlanarExtent
    {
        private IfcAxis2Placement placement; public IfcAxis2Placement Placement { get { return placement; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(placement, ref ds.firstAttrib);

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPLANARBOX"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // Placement follows the two sizes the base reads, so it is last here and takes
            // KommaParen when nesting is zero.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;

            IfcBase valueAsIfcBase;
            // placement stays null when the read fails; otherwise the IfcBase result is wrapped in
            // the select type.
            if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Required, del, out valueAsIfcBase))
            {
                placement = new IfcAxis2Placement(valueAsIfcBase);
            }
        } // ReadStep
    }
}

/*
 * A base for points with no attributes of its own; at top level its debug output ends with " ...
 * ", and reading passes straight to the base.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPoint : IfcGeometricRepresentationItem
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPOINT"; }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // nesting is not raised, so the base decides the final delimiter at the caller's
            // nesting.
            base.ReadStep(rs);
        }
    }
}

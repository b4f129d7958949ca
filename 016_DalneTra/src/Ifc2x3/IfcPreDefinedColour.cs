/*
 * A predefined colour has no attributes beyond its base; at top level its debug output ends with "
 * ... ".
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedColour : IfcPreDefinedItem
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPREDEFINEDCOLOUR"; }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // nesting is not raised, so the base item picks the final delimiter for its name.
            base.ReadStep(rs);
        }
    } // end of class
}

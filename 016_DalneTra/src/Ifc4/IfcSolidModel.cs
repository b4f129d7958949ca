/*
 * Solid-model level of the geometry hierarchy with no attributes of its own. Reading goes straight
 * to the base class, and at the top level the debug line ends with " ... " instead of a closing
 * parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcSolidModel : IfcGeometricRepresentationItem
    {
        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSOLIDMODEL";
        }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised, so the base reads as if at top level and closes the record
            // itself.
            base.ReadStep(rs);
        }
    }
}

/*
 * A plane has no attributes of its own; it names its type and prints the closing parenthesis when
 * it is the outermost debug call.
 */
using System.Numerics;

namespace DalneTra.Ifc2x3
{
    public class IfcPlane : IfcElementarySurface
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPLANE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // nesting is not raised here, so the base reads at the caller's nesting and chooses
            // the final delimiter itself.
            base.ReadStep(rs);
        }
    }
}

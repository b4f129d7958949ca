/*
 * Represents a styled representation that adds nothing to the style model base. ReadStep
 * delegates, and DoDebug raises nesting so the base prints no ending, then closes with a
 * parenthesis itself at top level.
 */
namespace DalneTra.Ifc2x3
{
    using Step = DalneTra.Step;
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;

    public class IfcStyledRepresentation : IfcStyleModel
    {

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTYLEDREPRESENTATION";
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}

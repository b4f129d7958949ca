/*
 * Represents a style model with no attributes beyond the representation base. ReadStep delegates
 * to it, and DoDebug raises nesting around the base call and, at top level, ends the line with "
 * ... " rather than a parenthesis.
 */
namespace DalneTra.Ifc2x3
{
    using Step = DalneTra.Step;
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;

    public class IfcStyleModel : IfcRepresentation
    {

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSTYLEMODEL";
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}

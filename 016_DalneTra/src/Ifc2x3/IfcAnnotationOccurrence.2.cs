/*
 * An intermediate annotation occurrence adding no attributes; reading falls through to
 * IfcStyledItem, and a top-level debug line ends with " ... " instead of a closing parenthesis.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAnnotationOccurrence : IfcStyledItem
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                System.Console.WriteLine(" ... ");
        }

        public override string TypeString() => "IFCANNOTATIONOCCURRENCE";

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}

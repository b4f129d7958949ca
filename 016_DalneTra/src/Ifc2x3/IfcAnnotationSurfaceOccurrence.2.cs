/*
 * A surface annotation occurrence with no attributes beyond IfcAnnotationOccurrence; ReadStep
 * delegates unchanged so the base closes the record, and DoDebug prints the closing parenthesis
 * only at top level.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAnnotationSurfaceOccurrence : IfcAnnotationOccurrence
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCANNOTATIONSURFACEOCCURRENCE";

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}

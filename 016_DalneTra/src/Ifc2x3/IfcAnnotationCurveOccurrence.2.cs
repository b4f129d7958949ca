/*
 * A curve annotation occurrence with no extra attributes; reading is passed straight through, and
 * debug output raises nesting around the base call so only this level prints the closing
 * parenthesis.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAnnotationCurveOccurrence : IfcAnnotationOccurrence
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCANNOTATIONCURVEOCCURRENCE";

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}

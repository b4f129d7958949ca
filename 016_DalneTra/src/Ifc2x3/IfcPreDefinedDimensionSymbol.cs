/*
 * A predefined dimension symbol has no own attributes; at top level its debug output ends with a
 * closing parenthesis.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedDimensionSymbol : IfcPreDefinedSymbol
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPREDEFINEDDIMENSIONSYMBOL"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Without raising nesting, the call reaches the base item's name read with the
            // caller's nesting.
            base.ReadStep(rs);
        }
    } // end of class
}

/*
 * A predefined symbol has no attributes of its own and hands reading to the predefined-item base;
 * at top level its debug output ends with " ... ".
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedSymbol : IfcPreDefinedItem
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPREDEFINEDSYMBOL"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Subclasses call in without raising nesting, so the name read still ends the entity
            // at top level.
            base.ReadStep(rs);
        }
    } // end of class
}

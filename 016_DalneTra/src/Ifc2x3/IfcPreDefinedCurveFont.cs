/*
 * A predefined curve font adds no attributes; it names its type and defers reading to the
 * predefined-item base.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedCurveFont : IfcPreDefinedItem
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPREDEFINEDCURVEFONT"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // The counter is left as it is, so the base's name attribute ends the entity when this
            // is the outermost reader.
            base.ReadStep(rs);
        }
    } // end of class
}

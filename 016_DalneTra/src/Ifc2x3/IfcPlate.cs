/*
 * A plate has no own attributes. At top level it opens the entity, lets the base classes add their
 * attributes, then transfers attached data and closes the entity.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPlate : IfcBuildingElement
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPLATE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        } // ReadStep

        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // A false result ends the call before any base attribute or attached data is sent.
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Only the outermost call closes the entity, so a subclass running this code with
            // nesting above zero keeps it open.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // end of class
}

/*
 * An intermediate IFC element class with no attributes of its own. It passes reading and transfer
 * straight to IfcElement and keeps the nesting bookkeeping for debug printing.
 */
namespace DalneTra.Ifc4
{
    public class IfcTransportationDevice : IfcElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCTRANSPORTATIONDEVICE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Returns at nesting zero without writing anything, so data is transferred only
            // through a subclass that has already opened the entity.
            if (ts.nesting == 0) return;
            base.TransferData(ts);
        }
    }
}

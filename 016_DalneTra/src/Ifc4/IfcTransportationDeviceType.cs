/*
 * An intermediate IFC element-type class with no attributes of its own. It forwards reading and
 * transfer to IfcElementType and keeps the debug nesting bookkeeping.
 */
namespace DalneTra.Ifc4
{
    public class IfcTransportationDeviceType : IfcElementType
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
            return "IFCTRANSPORTATIONDEVICETYPE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting zero nothing is written; only a subclass that began the entity gets the
            // inherited data transferred.
            if (ts.nesting == 0) return;
            base.TransferData(ts);
        }
    }
}

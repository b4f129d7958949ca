/*
 * A port has no own attributes; it reads and prints through its base and takes part in transfer
 * only as part of a subclass.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPort : IfcProduct
    {
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPORT"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            // At top level a port transfers nothing; only when a subclass calls in, with nesting
            // above zero, does it pass on to the base.
            if (ts.nesting == 0) return;
            base.TransferData(ts);
        }
    } // end of class
}

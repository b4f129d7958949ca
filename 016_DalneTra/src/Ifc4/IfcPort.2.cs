/*
 * A port entity with no attributes of its own; reading delegates to IfcProduct.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPort: IfcProduct
    {
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPORT";
        }

        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        #endregion
        #region Transfer
        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 a port is not transferred at all. Its inherited attributes are passed
            // on only when TransferData is called with nesting above 0, as a subclass's
            // TransferData does.
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }
        #endregion
    }
}

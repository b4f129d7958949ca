/*
 * A plate subtype with no attributes of its own: reading, debug output and transfer all delegate
 * to IfcPlate. At nesting 0 its TransferData begins the entity under its own type string, then
 * raises nesting so IfcPlate neither begins nor ends a second entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPlateStandardCase : IfcPlate
    {
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPLATESTANDARDCASE";
        }

        #region Read
        /// <summary>
        /// Nesting is not raised here, so IfcPlate treats PredefinedType as the record's last
        /// attribute when this is the outermost read.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        #endregion
        #region Transfer
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}

/*
 * An annotation product with no attributes of its own, so each method defers to IfcProduct and
 * only frames the record with the IFCANNOTATION tag.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAnnotation : IfcProduct
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCANNOTATION";

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is left unchanged so the base reads its last attribute as the end of the
            // record.
            base.ReadStep(rs);
        }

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
    }
}

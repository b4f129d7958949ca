/*
 * Adds no attributes to the product. Reading passes to the base, and a top-level debug print ends
 * with " ... ".
 */
namespace DalneTra.Ifc4;

public class IfcPort : IfcProduct
{
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
        return "IFCPORT";
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
        // Called directly at nesting 0, nothing is written. Inherited attributes are transferred
        // only for a subclass that has already raised nesting.
        if (ts.nesting == 0) return;
        base.TransferData(ts);
    }
};

/*
 * Adds no attributes to the product. Reading goes straight to the base, and a top-level debug
 * print ends with " ... ".
 */
namespace DalneTra.Ifc4;

public class IfcPositioningElement : IfcProduct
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
        return "IFCPOSITIONINGELEMENT";
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
        // At nesting 0 the method returns without writing anything. Only a subclass call, made
        // with nesting already raised, reaches the base transfer.
        if (ts.nesting == 0) return;
        base.TransferData(ts);
    }
};

/*
 * Reads, debug-prints and transfers a plate standard case by handing all attribute work to
 * IfcPlate, since it has no attributes of its own. Each method raises nesting around the base
 * call, so only the outermost call closes the entity.
 */
namespace DalneTra.Ifc4;

public class IfcPlateStandardCase : IfcPlate
{
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPLATESTANDARDCASE";
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
        // Only the outermost call opens the entity record, and if EntityBegin refuses it nothing
        // at all is written.
        if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (ts.nesting != 0) return;
        TransferAttached(ts);
        ts.EntityEnd();
    }
};

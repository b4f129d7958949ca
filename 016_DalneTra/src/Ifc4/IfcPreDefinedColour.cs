/*
 * Adds no attributes to the predefined item. Reading goes straight to the base class, and a
 * top-level debug print ends with " ... " instead of a closing parenthesis.
 */
namespace DalneTra.Ifc4;

public class IfcPreDefinedColour : IfcPreDefinedItem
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
        return "IFCPREDEFINEDCOLOUR";
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }
};

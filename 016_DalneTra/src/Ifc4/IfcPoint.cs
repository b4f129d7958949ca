/*
 * Adds no attributes to the geometric representation item: reading passes straight to the base,
 * and a top-level debug print ends with " ... " rather than a closing parenthesis.
 */
namespace DalneTra.Ifc4;

public class IfcPoint : IfcGeometricRepresentationItem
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
        return "IFCPOINT";
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }
};

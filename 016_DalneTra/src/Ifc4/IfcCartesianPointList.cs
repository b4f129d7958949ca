/*
 * Adds no attributes of its own: ReadStep only delegates to the base, and DoDebug prints " ... "
 * instead of a closing parenthesis at nesting 0.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4;

public class IfcCartesianPointList: IfcGeometricRepresentationItem
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() => "IFCCARTESIANPOINTLIST";

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

}

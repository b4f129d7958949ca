/*
 * Adds no attributes: ReadStep passes straight to the base at the same nesting, so scale still
 * closes the entity, and DoDebug prints ")" in place of the base's " ... ".
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcCartesianTransformationOperator2D: IfcCartesianTransformationOperator
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCARTESIANTRANSFORMATIONOPERATOR2D";

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

}

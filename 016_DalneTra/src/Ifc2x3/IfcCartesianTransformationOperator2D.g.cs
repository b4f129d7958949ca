using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCartesianTransformationOperator2D : IfcCartesianTransformationOperator
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCARTESIANTRANSFORMATIONOPERATOR2D";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
  } // class
} // namespace

using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCartesianTransformationOperator3D : IfcCartesianTransformationOperator
  {
    private IfcId axis3;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(axis3, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCARTESIANTRANSFORMATIONOPERATOR3D";
    }

    /// <summary>
    /// Optional Z axis definition unit vector.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcDirection you need to call GetAxis3() method.
    /// </remarks>
    public IfcId Axis3 { get { return axis3; } }
    /// <summary>
    /// Retrieves Optional Z axis definition unit vector.
    /// </summary>
    public IfcDirection GetAxis3()
    {
      return axis3 == null ? default(IfcDirection) :
        ifcDB.GetEntity(axis3.DbId) as IfcDirection;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Optional, deli, ref axis3);
    }
  } // class
} // namespace

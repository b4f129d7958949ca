using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCartesianTransformationOperator3DnonUniform : IfcCartesianTransformationOperator3D
  {
    private IfcReal scale2;
    private IfcReal scale3;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(scale2, ref ds.firstAttrib);
      IfcType.DebugType(scale3, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCARTESIANTRANSFORMATIONOPERATOR3DNONUNIFORM";
    }

    /// <summary>
    /// Optional scaling factor of the second axis. If it is not given, the value of attribute Scale will be applied.
    /// </summary>
    public IfcReal Scale2 { get { return scale2; } }

    /// <summary>
    /// Optional scaling factor of the Z axis. If it is not given, the value of attribute Scale will be applied.
    /// </summary>
    public IfcReal Scale3 { get { return scale3; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, deli, out valStr))
      {
        scale2 = new IfcReal(valStr);
      }
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, deli, out valStr))
      {
        scale3 = new IfcReal(valStr);
      }
    }
  } // class
} // namespace

using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCartesianTransformationOperator2DnonUniform : IfcCartesianTransformationOperator2D
  {
    private IfcReal scale2;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(scale2, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCARTESIANTRANSFORMATIONOPERATOR2DNONUNIFORM";
    }

    /// <summary>
    /// Optional scaling factor of the second axis. If it is not given, the value of attribute Scale will be applied.
    /// </summary>
    public IfcReal Scale2 { get { return scale2; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, deli, out valStr))
      {
        scale2 = new IfcReal(valStr);
      }
    }
  } // class
} // namespace

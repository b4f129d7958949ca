using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCircle : IfcConic
  {
    private IfcPositiveLengthMeasure radius;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(radius, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCIRCLE";
    }

    /// <summary>
    /// Radius of the circle, the value must be greater than zero.
    /// </summary>
    public IfcPositiveLengthMeasure Radius { get { return radius; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, deli, out valStr))
      {
        radius = new IfcPositiveLengthMeasure(valStr);
      }
    }
  } // class
} // namespace

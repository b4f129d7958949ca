using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCircleHollowProfileDef : IfcCircleProfileDef
  {
    private IfcPositiveLengthMeasure wallThickness;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(wallThickness, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCIRCLEHOLLOWPROFILEDEF";
    }

    /// <summary>
    /// Actual wall thickness of the hollow profile, the value must be greater than zero.
    /// </summary>
    public IfcPositiveLengthMeasure WallThickness { get { return wallThickness; } }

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
        wallThickness = new IfcPositiveLengthMeasure(valStr);
      }
    }
  } // class
} // namespace

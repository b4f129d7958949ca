using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCenterLineProfileDef : IfcArbitraryOpenProfileDef
  {
    private IfcPositiveLengthMeasure thickness;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(thickness, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCENTERLINEPROFILEDEF";
    }

    /// <summary>
    /// Actual thickness of the entire profile. Its actual geometry is defined by extending the basis curve by the half profile thickness both to the left and to the right, measured perpendicular to the curve.
    /// </summary>
    public IfcPositiveLengthMeasure Thickness { get { return thickness; } }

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
        thickness = new IfcPositiveLengthMeasure(valStr);
      }
    }
  } // class
} // namespace

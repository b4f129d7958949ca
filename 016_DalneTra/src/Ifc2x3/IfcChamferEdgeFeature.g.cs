using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcChamferEdgeFeature : IfcEdgeFeature
  {
    private IfcPositiveLengthMeasure width;
    private IfcPositiveLengthMeasure height;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(width, ref ds.firstAttrib);
      IfcType.DebugType(height, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCHAMFEREDGEFEATURE";
    }

    /// <summary>
    /// Chamfer width measured nominally along the plane of the parent.
    /// </summary>
    public IfcPositiveLengthMeasure Width { get { return width; } }

    /// <summary>
    /// Depth at right angles to the chamfer width, so defining a triangular cross-section.
    /// </summary>
    public IfcPositiveLengthMeasure Height { get { return height; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, deli, out valStr))
      {
        width = new IfcPositiveLengthMeasure(valStr);
      }
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, deli, out valStr))
      {
        height = new IfcPositiveLengthMeasure(valStr);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      TypeTransferData(ts, width, "Width");
      TypeTransferData(ts, height, "Height");
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  } // class
} // namespace

/*
 * Extends a single displacement load with one optional curvature measure, read after all six
 * inherited displacement values and printed after them. Its one attribute is also its last, so at
 * top level it closes the STEP record.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadSingleDisplacementDistortion : IfcStructuralLoadSingleDisplacement
  {
    private IfcCurvatureMeasure distortion;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(distortion, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADSINGLEDISPLACEMENTDISTORTION";
    }

    public IfcCurvatureMeasure Distortion
    {
      get { return distortion; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      // Distortion is this class's only attribute and therefore its last, so the delimiter is
      // chosen before the first read.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        distortion = new IfcCurvatureMeasure(value);
      }
    }
  }
}

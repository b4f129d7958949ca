/*
 * Extends a single force load with one optional warping moment, read after the six inherited force
 * and moment values and printed after them. As the only and last attribute, it closes the STEP
 * record when this is the outermost call.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadSingleForceWarping : IfcStructuralLoadSingleForce
  {
    private IfcWarpingMomentMeasure warpingMoment;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(warpingMoment, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADSINGLEFORCEWARPING";
    }

    public IfcWarpingMomentMeasure WarpingMoment
    {
      get { return warpingMoment; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      // The delimiter is switched before the only read, since WarpingMoment is always this class's
      // last attribute.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        warpingMoment = new IfcWarpingMomentMeasure(value);
      }
    }
  }
}

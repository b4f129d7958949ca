/*
 * Holds a single force load as three optional force components followed by three optional torque
 * components, read after the attributes of the static load base. ReadStep and DoDebug handle them
 * in X, Y, Z order, forces before moments, matching the STEP record.
 * IfcStructuralLoadSingleForceWarping derives from it, so the last value may be followed either by
 * the record end or by the subclass's attribute.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadSingleForce : IfcStructuralLoadStatic
  {
    private IfcForceMeasure forceX;
    private IfcForceMeasure forceY;
    private IfcForceMeasure forceZ;
    private IfcTorqueMeasure momentX;
    private IfcTorqueMeasure momentY;
    private IfcTorqueMeasure momentZ;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(forceX, ref ds.firstAttrib);
      Core.IfcType.DebugType(forceY, ref ds.firstAttrib);
      Core.IfcType.DebugType(forceZ, ref ds.firstAttrib);
      Core.IfcType.DebugType(momentX, ref ds.firstAttrib);
      Core.IfcType.DebugType(momentY, ref ds.firstAttrib);
      Core.IfcType.DebugType(momentZ, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADSINGLEFORCE";
    }

    public IfcForceMeasure ForceX
    {
      get { return forceX; }
    }

    public IfcForceMeasure ForceY
    {
      get { return forceY; }
    }

    public IfcForceMeasure ForceZ
    {
      get { return forceZ; }
    }

    public IfcTorqueMeasure MomentX
    {
      get { return momentX; }
    }

    public IfcTorqueMeasure MomentY
    {
      get { return momentY; }
    }

    public IfcTorqueMeasure MomentZ
    {
      get { return momentZ; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      // Raising nesting around the base call tells the inherited reader that further attributes
      // follow its own.
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // The first five values are always followed by a comma.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        forceX = new IfcForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        forceY = new IfcForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        forceZ = new IfcForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        momentX = new IfcTorqueMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        momentY = new IfcTorqueMeasure(value);
      }
      // Read from the warping subclass, nesting here is 1, so MomentZ ends with a comma and
      // WarpingMoment follows; at top level it is 0 and MomentZ closes the record.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        momentZ = new IfcTorqueMeasure(value);
      }
    }
  }
}

/*
 * Holds a linear force load as three force components followed by three moment components, each
 * optional, appended after the attributes of the static load base. ReadStep parses them in X, Y, Z
 * order, forces first and moments second, and DoDebug prints them in that same order, which has to
 * match the STEP record. Nesting counters bracket the base calls so that only the outermost call
 * finishes the record or the console line.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadLinearForce : IfcStructuralLoadStatic
  {
    private IfcLinearForceMeasure linearForceX;
    private IfcLinearForceMeasure linearForceY;
    private IfcLinearForceMeasure linearForceZ;
    private IfcLinearMomentMeasure linearMomentX;
    private IfcLinearMomentMeasure linearMomentY;
    private IfcLinearMomentMeasure linearMomentZ;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      // Incrementing before base.DoDebug keeps the inherited printer from writing the final
      // parenthesis; the decrement restores the level so this call writes it.
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(linearForceX, ref ds.firstAttrib);
      Core.IfcType.DebugType(linearForceY, ref ds.firstAttrib);
      Core.IfcType.DebugType(linearForceZ, ref ds.firstAttrib);
      Core.IfcType.DebugType(linearMomentX, ref ds.firstAttrib);
      Core.IfcType.DebugType(linearMomentY, ref ds.firstAttrib);
      Core.IfcType.DebugType(linearMomentZ, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADLINEARFORCE";
    }

    public IfcLinearForceMeasure LinearForceX
    {
      get { return linearForceX; }
    }

    public IfcLinearForceMeasure LinearForceY
    {
      get { return linearForceY; }
    }

    public IfcLinearForceMeasure LinearForceZ
    {
      get { return linearForceZ; }
    }

    public IfcLinearMomentMeasure LinearMomentX
    {
      get { return linearMomentX; }
    }

    public IfcLinearMomentMeasure LinearMomentY
    {
      get { return linearMomentY; }
    }

    public IfcLinearMomentMeasure LinearMomentZ
    {
      get { return linearMomentZ; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // The first five components are always followed by a comma, so Komma applies to them at any
      // nesting level.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      // An omitted component leaves its field at its previous value instead of constructing a
      // measure.
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        linearForceX = new IfcLinearForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        linearForceY = new IfcLinearForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        linearForceZ = new IfcLinearForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        linearMomentX = new IfcLinearMomentMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        linearMomentY = new IfcLinearMomentMeasure(value);
      }
      // Only LinearMomentZ can end the record, and only at top level, where the closing
      // parenthesis follows; below top level a deriving class reads further attributes after a
      // comma.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        linearMomentZ = new IfcLinearMomentMeasure(value);
      }
    }
  }
}

/*
 * Holds a planar force load as three optional force components, X then Y then Z, read after the
 * attributes of the static load base and printed in the same order. A nesting counter around the
 * base calls lets only the outermost call close the STEP record or the debug line.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadPlanarForce : IfcStructuralLoadStatic
  {
    private IfcPlanarForceMeasure planarForceX;
    private IfcPlanarForceMeasure planarForceY;
    private IfcPlanarForceMeasure planarForceZ;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(planarForceX, ref ds.firstAttrib);
      Core.IfcType.DebugType(planarForceY, ref ds.firstAttrib);
      Core.IfcType.DebugType(planarForceZ, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADPLANARFORCE";
    }

    public IfcPlanarForceMeasure PlanarForceX
    {
      get { return planarForceX; }
    }

    public IfcPlanarForceMeasure PlanarForceY
    {
      get { return planarForceY; }
    }

    public IfcPlanarForceMeasure PlanarForceZ
    {
      get { return planarForceZ; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // X and Y are always followed by a comma; only Z can be followed by the record's closing
      // parenthesis.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        // A missing component leaves its field unchanged, because no measure is constructed for
        // it.
        planarForceX = new IfcPlanarForceMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        planarForceY = new IfcPlanarForceMeasure(value);
      }
      // At top level Z ends the record, so the delimiter switches to KommaParen just before
      // reading it.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        planarForceZ = new IfcPlanarForceMeasure(value);
      }
    }
  }
}

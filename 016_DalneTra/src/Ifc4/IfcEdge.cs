/*
 * Stores the start and end vertex references of a topological edge as IfcId values read from STEP
 * data. The getters resolve these references to IfcVertex objects on demand through the entity
 * database. The class overrides only DoDebug and ReadStep, so transfer comes entirely from the
 * base class.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcEdge : IfcTopologicalRepresentationItem
  {
    IfcId edgeStart;
    IfcId edgeEnd;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(edgeStart, ref ds.firstAttrib);
      DebugIfcId(edgeEnd, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCEDGE"; }

    public IfcId EdgeStart { get { return edgeStart; } }
    /// <summary>
    /// Returns null when the start reference is absent. It also returns null when the looked-up
    /// entity is not an IfcVertex, because of the as cast.
    /// </summary>
    public IfcVertex GetEdgeStart()
    {
      if (edgeStart != null)
        return ifcDB.GetEntity(edgeStart.DbId) as IfcVertex;
      return null;
    }
    public IfcId EdgeEnd { get { return edgeEnd; } }
    public IfcVertex GetEdgeEnd()
    {
      if (edgeEnd != null)
        return ifcDB.GetEntity(edgeEnd.DbId) as IfcVertex;
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      // edgeStart is never the last parameter, so it always uses a comma. Only edgeEnd can switch
      // to KommaParen.
      ReadNextIfcId(rs, RStepOccurrence.Required, lastType, ref edgeStart);
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, lastType, ref edgeEnd);
    }
  }
}

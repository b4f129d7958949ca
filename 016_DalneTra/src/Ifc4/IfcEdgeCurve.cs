/*
 * Extends an edge with a reference to its underlying curve geometry and a SameSense boolean. Both
 * are read after the inherited start and end vertices, and debug printing uses the same order.
 * GetEdgeGeometry resolves the stored id through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcEdgeCurve : IfcEdge
  {
    IfcId edgeGeometry;
    IfcBoolean sameSense;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(edgeGeometry, ref ds.firstAttrib);
      IfcType.DebugType(sameSense, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCEDGECURVE"; }

    public IfcId EdgeGeometry { get { return edgeGeometry; } }
    /// <summary>
    /// Yields null if the reference is missing or the resolved entity is not an IfcCurve.
    /// </summary>
    public IfcCurve GetEdgeGeometry()
    {
      if (edgeGeometry != null)
        return ifcDB.GetEntity(edgeGeometry.DbId) as IfcCurve;
      return null;
    }

    public IfcBoolean SameSense { get { return sameSense; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, lastType, ref edgeGeometry);
      // Only the last attribute, sameSense, may take the closing delimiter. The geometry reference
      // before it always expects a comma.
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string attribStr;
      // sameSense is built from the raw attribute text only when the reader returns one. Otherwise
      // the field keeps its previous value.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, lastType, out attribStr))
        sameSense = new IfcBoolean(attribStr);
    }
  }
}

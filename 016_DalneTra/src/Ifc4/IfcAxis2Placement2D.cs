/*
 * A 2D placement that adds an optional reference direction after the inherited placement
 * attributes, stored as an IfcId and resolved through ifcDB by GetRefDirection.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Text.Json;

namespace DalneTra.Ifc4
{
  public class IfcAxis2Placement2D : IfcPlacement
	{
    private IfcId refDirection;  // IfcDirection
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(refDirection, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCAXIS2PLACEMENT2D"; }

    public IfcId RefDirection { get { return refDirection; } }
    /// <summary>
    /// Returns null both for an unset refDirection and for an entity that is not an IfcDirection.
    /// </summary>
    public IfcDirection GetRefDirection()
    {
      if (refDirection is not null)
      {
        IfcEntity e = ifcDB.GetEntity(refDirection.DbId);
        return e as IfcDirection;
      }
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting around base.ReadStep keeps the base from reading its last attribute with
      // KommaParen. refDirection takes that role instead at nesting 0.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref refDirection);
    }
  }
}

/*
 * A placement that adds an optional axis direction, held as an IfcId and looked up in ifcDB by
 * GetAxis.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Text.Json;

namespace DalneTra.Ifc4
{
  public class IfcAxis1Placement : IfcPlacement
	{
    private IfcId axis;  // IfcDirection
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(axis, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCAXIS1PLACEMENT"; }

    public IfcId Axis { get { return axis; } }

    /// <summary>
    /// Returns null when no axis was read or when the entity is not an IfcDirection.
    /// </summary>
    public IfcDirection GetAxis()
    {
      if (axis is not null)
      {
        IfcEntity e = ifcDB.GetEntity(axis.DbId);
        return e as IfcDirection;
      }
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // The axis is the final attribute, so at nesting 0 it is read with KommaParen.
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref axis);
    }
  }
}

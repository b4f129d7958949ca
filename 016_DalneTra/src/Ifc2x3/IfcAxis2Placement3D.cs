/*
 * Extends IfcPlacement with two optional direction ids, axis and reference direction. ReadStep
 * reads the base attributes, then axis, then refDirection, and DoDebug prints them in the same
 * order. The Get methods resolve each id through ifcDB as an IfcDirection.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcAxis2Placement3D : IfcPlacement
  {

    #region IfcAxis2Placement3D attributes
    IfcId axis; // nullable
    IfcId refDirection; // nullable
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(axis, ref ds.firstAttrib);
    DebugIfcId(refDirection, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAXIS2PLACEMENT3D";
    }
    #endregion

    #region Attribute Accessors

    public IfcId Axis
    {
      get { return axis; }
    }
    public IfcDirection GetAxis()
    {
      // Returns null when the optional axis id is absent, or when the entity is not an
      // IfcDirection.
      if (axis != null)
        return (ifcDB.GetEntity(axis.DbId) as IfcDirection);
      return null;
    }
    public IfcId RefDirection
    {
      get { return refDirection; }
    }
    public IfcDirection GetRefDirection()
    {
      // Same lookup as GetAxis, applied to refDirection.
      if (refDirection != null)
        return (ifcDB.GetEntity(refDirection.DbId) as IfcDirection);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is raised so the base reads its last attribute with a comma, since two more ids
      // follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      // axis is read with a comma because refDirection follows it; only refDirection can take
      // KommaParen.
      ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.axis);
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.refDirection);
    }
    #endregion
  }
}

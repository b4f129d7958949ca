/*
 * Extends IfcPlacement with an optional axis direction. ReadStep reads the placement attributes
 * through the base class and then the axis id. GetAxis resolves that id through ifcDB as an
 * IfcDirection.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcAxis1Placement : IfcPlacement
  {

    #region IfcAxis1Placement attributes
    IfcId axis; // nullable
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(axis, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAXIS1PLACEMENT";
    }
    #endregion

    #region Attribute Accessors

    public IfcId Axis
    {
      get { return axis; }
    }
    public IfcDirection GetAxis()
    {
      // Returns null when no axis id was stored, or when the entity is not an IfcDirection.
      if (axis != null)
        return (ifcDB.GetEntity(axis.DbId) as IfcDirection);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is raised so the base reads its final attribute with a comma; the axis id follows
      // it.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      // axis is the last attribute, so at nesting zero it takes KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.axis);
    }
    #endregion
  }
}

/*
 * Extends IfcPlacement with one optional reference-direction id. ReadStep reads the base placement
 * attributes and then that id. GetRefDirection resolves it through ifcDB as an IfcDirection.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcAxis2Placement2D : IfcPlacement
  {

    #region IfcAxis2Placement2D attributes
    IfcId refDirection; // nullable
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // The base attributes print first with nesting raised, so only this call can close the record.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(refDirection, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAXIS2PLACEMENT2D";
    }
    #endregion

    #region Attribute Accessors

    public IfcId RefDirection
    {
      get { return refDirection; }
    }
    public IfcDirection GetRefDirection()
    {
      // Returns null when no id was stored, or when the entity is not an IfcDirection.
      if (refDirection != null)
        return (ifcDB.GetEntity(refDirection.DbId) as IfcDirection);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting keeps the base from treating its last attribute as the end of the record.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      // refDirection ends the record, so at nesting zero it is read with KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.refDirection);
    }
    #endregion
  }
}

/*
 * Extends IfcProfileDef with one reference to the outer curve. ReadStep first lets the base class
 * read its attributes, then reads the curve id. GetOuterCurve resolves the id through ifcDB as an
 * IfcCurve.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcArbitraryClosedProfileDef : IfcProfileDef
  {

    #region IfcArbitraryClosedProfileDef attributes
    IfcId outerCurve;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(outerCurve, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCARBITRARYCLOSEDPROFILEDEF";
    }
    #endregion

    #region Attribute Accessors

    public IfcId OuterCurve
    {
      get { return outerCurve; }
    }
    public IfcCurve GetOuterCurve()
    {
      // Returns null for a missing id or an entity that is not an IfcCurve.
      if (outerCurve != null)
        return (ifcDB.GetEntity(outerCurve.DbId) as IfcCurve);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting makes the base read its last attribute with a comma, since the outer curve
      // still follows.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      // outerCurve ends the record only when no subclass reads on top.
      // IfcArbitraryProfileDefWithVoids raises nesting before calling here, so for that class the
      // comma stays.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.outerCurve);
    }
    #endregion
  }
}

/*
 * Extends IfcProfileDef with one curve reference, which GetCurve resolves as an IfcBoundedCurve.
 * ReadStep reads the base attributes and then the curve id. DoDebug prints the id after the base
 * attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcArbitraryOpenProfileDef : IfcProfileDef
  {

    #region IfcArbitraryOpenProfileDef attributes
    IfcId curve;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(curve, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCARBITRARYOPENPROFILEDEF";
    }
    #endregion

    #region Attribute Accessors

    public IfcId Curve
    {
      get { return curve; }
    }
    /// <summary>
    /// Returns null for a missing id or an entity that is not an IfcBoundedCurve.
    /// </summary>
    public IfcBoundedCurve GetCurve()
    {
      if (curve != null)
        return (ifcDB.GetEntity(curve.DbId) as IfcBoundedCurve);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is raised so the base reads its final attribute with a comma; the curve id follows
      // it.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      // The curve id is the last attribute of the record only at nesting zero.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.curve);
    }
    #endregion
  }
}

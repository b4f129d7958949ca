/*
 * A profile definition that adds one required reference to a bounded curve, read after the
 * inherited attributes and resolved on demand by GetCurve.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcArbitraryOpenProfileDef : IfcProfileDef
	{
    IfcId curve;  // IfcBoundedCurve
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(curve, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCARBITRARYOPENPROFILEDEF"; }

    public IfcId Curve { get { return curve; } }
    /// <summary>
    /// Casts the ifcDB entity with as, giving null for a missing id or for an entity of another
    /// type.
    /// </summary>
    public IfcBoundedCurve GetCurve()
    {
      if (curve is not null)
      {
        Core.IfcEntity e = ifcDB.GetEntity(curve.DbId);
        return e as IfcBoundedCurve;
      }
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // The curve is the last attribute, so KommaParen applies only when this class is read as the
      // outermost entity.
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, c, ref curve);
    }
  }
}

/*
 * A profile definition that adds one required reference to its outer curve, kept as an IfcId and
 * resolved through ifcDB by GetOuterCurve.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcArbitraryClosedProfileDef : IfcProfileDef
	{
    IfcId outerCurve;  // IfcCurve
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(outerCurve, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCARBITRARYCLOSEDPROFILEDEF"; }

    public IfcId OuterCurve { get { return outerCurve; } }
    /// <summary>
    /// Returns null when no id is stored or when the entity is not an IfcCurve.
    /// </summary>
    public IfcCurve GetOuterCurve()
    {
      if (outerCurve is not null)
      {
        Core.IfcEntity e = ifcDB.GetEntity(outerCurve.DbId);
        return e as IfcCurve;
      }
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // outerCurve is this class's only attribute, so it takes KommaParen at nesting 0.
      // IfcArbitraryProfileDefWithVoids raises nesting before calling here, so for that class it
      // stays Komma.
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, c, ref outerCurve);
    }
  }
}

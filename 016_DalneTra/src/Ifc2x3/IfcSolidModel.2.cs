/*
 * Adds no attributes to the geometric item; reading defers to the base unchanged, and debug output
 * ends with an ellipsis only when outermost.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSolidModel : IfcGeometricRepresentationItem {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSOLIDMODEL"; }
    /// <summary>
    /// Nesting is not raised, so the base's last attribute closes the parameter list at top level.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) {
      base.ReadStep(rs);
    }
  }
}

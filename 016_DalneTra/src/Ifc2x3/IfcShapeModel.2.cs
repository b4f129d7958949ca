/*
 * Adds no attributes of its own, so every member except the type tag and the debug ending defers
 * to the base representation.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcShapeModel : IfcRepresentation {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSHAPEMODEL"; }
    /// <summary>
    /// Nesting is left unchanged here, so the base treats its own last attribute as the one that
    /// closes the parameter list.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) {
      base.ReadStep(rs);
    }
  }
}

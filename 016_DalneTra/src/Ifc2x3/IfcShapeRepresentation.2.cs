/*
 * Adds no attributes to the shape model: reading defers unchanged, and debug output closes the
 * parenthesis only for the outermost entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcShapeRepresentation : IfcShapeModel {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting stops the shape model from printing its " ... " ending underneath this
      // one.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSHAPEREPRESENTATION"; }
    public override void ReadStep(IfcReadStruct rs) {
      base.ReadStep(rs);
    }
  }
}

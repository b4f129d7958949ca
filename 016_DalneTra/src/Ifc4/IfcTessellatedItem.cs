using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTessellatedItem
  public class IfcTessellatedItem : IfcGeometricRepresentationItem
  {
    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting while the base prints makes it skip its own line ending.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      if (ds.nesting == 0) { Console.WriteLine(" ... "); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTESSELLATEDITEM";
    }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      // This entity adds no attributes, so reading is left entirely to the base.
      base.ReadStep(rs); // read attributes of base entity
    }
  }
}

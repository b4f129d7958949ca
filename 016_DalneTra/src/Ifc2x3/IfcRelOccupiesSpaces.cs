/*
 * Adds no attributes to its base. ReadStep leaves nesting unchanged so the base reads the record's
 * end, and DoDebug prints the closing paren when this class is outermost.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelOccupiesSpaces : IfcRelAssignsToActor
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELOCCUPIESSPACES";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }

  }
}

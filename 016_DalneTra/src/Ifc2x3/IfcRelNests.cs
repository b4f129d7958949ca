/*
 * Adds no attributes of its own. ReadStep calls the base at the same nesting so the base ends the
 * record, while DoDebug raises nesting and prints the closing paren itself.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelNests : IfcRelDecomposes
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
      return "IFCRELNESTS";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }

  }
}

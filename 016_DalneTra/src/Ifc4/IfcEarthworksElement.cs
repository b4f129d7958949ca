/*
 * Declares an earthworks element with no attributes of its own beyond IfcBuiltElement. Debug
 * output and transfer still frame the entity when called at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcEarthworksElement : IfcBuiltElement
  {
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCEARTHWORKSELEMENT"; }

    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is left unchanged, so the base reads its final attribute with the delimiter it
      // would choose for this entity alone.
      base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

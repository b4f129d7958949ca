/*
 * Adds no attributes to the property. Reading defers to the base, and a simple property at top
 * level transfers nothing; base attributes are only added when a subclass calls in with nesting
 * above zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSimpleProperty : IfcProperty {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSIMPLEPROPERTY"; }
    public override void ReadStep(IfcReadStruct rs) {
      base.ReadStep(rs);
    }
    public override void TransferData(IfcTransfer ts) {
      // At nesting zero there is no entity block to write into, so this returns before the base
      // adds anything.
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
    }
  }
}

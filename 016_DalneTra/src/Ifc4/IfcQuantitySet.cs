/*
 * Adds no attributes of its own and defers reading, debugging and transfer to the base class.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;

namespace DalneTra.Ifc4 {
  public class IfcQuantitySet : IfcPropertySetDefinition {

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      if (ds.nesting == 0) {
        Console.WriteLine(" ... ");
      }
    }
    public override string TypeString() { return "IFCQUANTITYSET"; }

    public override void ReadStep(IfcReadStruct rs) {
      base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts) {
      // At nesting zero this returns at once, so data is passed on only when a derived class calls
      // this method as its base.
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
    }
  }
}

/*
 * Adds no attributes and passes reading and debug output to IfcPropertySetDefinition. TransferData
 * returns when ts.nesting is zero, so this type is never sent on its own, only within a derived
 * entity's transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcQuantitySet : IfcPropertySetDefinition
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) {
        Console.WriteLine(" ... ");
      }
    }


    public override string TypeString()
    {
      return "IFCQUANTITYSET";
    }


    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }


    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) {
        return;
      }
      base.TransferData(ts);
    }
  }
}

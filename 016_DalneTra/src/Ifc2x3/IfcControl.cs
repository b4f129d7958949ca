/*
 * Passes reading, printing and transfer through to IfcObject without adding attributes. At nesting
 * 0, DoDebug writes " ... " and TransferData does nothing, so output comes only through a
 * subclass.
 */
using DalneTra.Core;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcControl : IfcObject
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      if (ds.nesting != 0)
        return;
      Console.WriteLine(" ... ");
    }

    public override string TypeString() => "IFCCONTROL";

    public override void ReadStep(IfcReadStruct rs) => base.ReadStep(rs);

    public override void TransferData(IfcTransfer ts)
    {
      // At nesting 0 this returns without opening a record. Base attributes are added only when a
      // subclass has raised nesting.
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
    }
  }
}

/*
 * Adds no attributes of its own and passes reading and debug output to IfcPropertyDefinition.
 * Because TransferData stops when ts.nesting is zero, its data is only sent while a derived entity
 * is being transferred.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcPropertyTemplateDefinition : IfcPropertyDefinition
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
      return "IFCPROPERTYTEMPLATEDEFINITION";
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

/*
 * Adds no attributes: reading and debug output pass through to the base class. TransferData
 * returns when ts.nesting is zero, so this type is never sent as an entity of its own, only as
 * part of a derived entity's transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcPropertyTemplate : IfcPropertyTemplateDefinition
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
      return "IFCPROPERTYTEMPLATE";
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

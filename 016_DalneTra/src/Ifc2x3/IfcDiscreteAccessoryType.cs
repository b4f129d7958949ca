/*
 * Defines a discrete accessory type with no attributes of its own. ReadStep defers to the base,
 * and TransferData opens an entity only at nesting zero, delegates attribute transfer to the base,
 * and closes it after attaching related data.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDiscreteAccessoryType : IfcElementComponentType
  {
    #region IFC fields

    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;


      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDISCRETEACCESSORYTYPE"; }
    #endregion

    #region Properties
    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
    #endregion

    #region TransferData
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) // Need to export own open object only if it has never been written as own
          return;
      }
      // Nesting is raised so the base TransferData neither begins nor ends an entity. Only this
      // outermost call does that.
      ++ts.nesting;

      base.TransferData(ts);

      --ts.nesting;
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }
}

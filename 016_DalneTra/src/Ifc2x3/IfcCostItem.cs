/*
 * Represents a cost item that adds no attributes to IfcControl, so reading, printing and transfer
 * only wrap the base behaviour.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCostItem
  public class IfcCostItem : IfcControl
  {

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCOSTITEM";
    }

    // --------------------------------
    // PROPERTIES  
    /* inherited */


    public override void ReadStep(Core.IfcReadStruct rs)
    {
      // The nesting counter is left unchanged, so the base reader sees this call's level and
      // closes the list itself when nothing follows.
      base.ReadStep(rs); // super first
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (ts.EntityBegin(TypeString()) == false)
        {
          return;
        }
      }
      // base first
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      if (ts.nesting == 0)
      {
        this.TransferAttached(ts);
        ts.EntityEnd();
      }
    }

    public IfcCostItem()
    {
    }
  } // CLASS
} // NAMESPACE

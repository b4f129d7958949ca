/*
 * Adds no attributes of its own to IfcWindow, so reading, debugging and transfer all defer to the
 * window and differ only in the type string written.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
  public class IfcWindowStandardCase : IfcWindow  // 6.7.14.1. IfcBuiltElement.
  {


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWINDOWSTANDARDCASE";   }


    public override void ReadStep(IfcReadStruct rs)
    {
      // Calls the base reader without raising nesting, so IfcWindow treats its own last attribute
      // as the end of the record.
      base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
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

/*
 * A furnishing element type that adds no attributes, so its STEP record is read entirely by the
 * base class; debug output and transfer wrap the base output with the outermost opening and
 * closing.
 */
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcSystemFurnitureElementType : IfcFurnishingElementType
  {
    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCSYSTEMFURNITUREELEMENTTYPE";
    }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      // Delegating without a nesting change lets the base class close the record itself when this
      // type is read at top level.
      base.ReadStep(rs);
    }


    public override void TransferData(DalneTra.Core.IfcTransfer ts)  {
      if (ts.nesting==0)
        if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      // TransferAttached and EntityEnd run only at nesting 0, so they happen once per entity even
      // though the base classes share the same ts.
      if (ts.nesting==0) {
        TransferAttached(ts);  ts.EntityEnd();
      }
    }

  }
}

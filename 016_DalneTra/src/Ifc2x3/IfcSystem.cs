/*
 * A group subtype with no attributes of its own. Reading and debugging defer to IfcGroup, and
 * transfer adds only the entity's begin, attached data and end around the base transfer.
 */
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcSystem : IfcGroup
  {
    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCSYSTEM";
    }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      // Nesting is not raised here, so IfcGroup sees this call's own level; when this is the
      // entity being read, the base closes the record after its last attribute.
      base.ReadStep(rs);
    }


    public override void TransferData(DalneTra.Core.IfcTransfer ts)  {
      if (ts.nesting==0)
        if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      if (ts.nesting==0) {
        TransferAttached(ts);  ts.EntityEnd();
      }
    }

  }
}

/*
 * Adds no attributes to IfcConstructionResource. It only supplies its type name and closes the
 * output that the base types leave open. Reading goes straight to the base, and printing and
 * transfer end the record only at nesting 0.
 */
using DalneTra.Core;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstructionEquipmentResource : IfcConstructionResource
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONSTRUCTIONEQUIPMENTRESOURCE";

    public override void ReadStep(IfcReadStruct rs) => base.ReadStep(rs);

    /// <summary>
    /// At nesting 0 the record is opened with this type name; if EntityBegin returns false, nothing
    /// is written. The raised nesting lets the base types add their attributes without opening or
    /// closing a record. The outermost call then adds attached data and ends the record.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        return;
      ++ts.nesting;
      base.TransferData(ts);
      --ts.nesting;
      if (ts.nesting != 0)
        return;
      this.TransferAttached(ts);
      ts.EntityEnd();
    }
  }
}

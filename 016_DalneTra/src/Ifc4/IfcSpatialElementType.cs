/*
 * Appends an optional element-type label after the inherited type-product attributes when reading
 * STEP, dumping or transferring.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSpatialElementType : IfcTypeProduct
  {
    IfcLabel? elementType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(elementType, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSPATIALELEMENTTYPE"; }
    public IfcLabel? ElementType { get { return elementType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

      string rStr;
      // This is the last attribute of the class, so at top level it consumes the closing
      // delimiter. The field stays null when the value is absent.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) elementType = new IfcLabel(rStr);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // A top-level call returns at once without EntityBegin, so this class adds its label only
      // when a subclass calls it as base.
      if (ts.nesting == 0) return;
      base.TransferData(ts);
      IfcBase.TypeTransferData(ts, elementType, "ElementType");
    }
  }
}

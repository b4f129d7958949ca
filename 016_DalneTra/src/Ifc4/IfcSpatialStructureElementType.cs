/*
 * Adds no attributes; every method defers to the base.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSpatialStructureElementType : IfcSpatialElementType
  {
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSPATIALSTRUCTUREELEMENTTYPE"; }

    /// <summary>
    /// Nesting is not raised here, so the base sees the caller's level and still closes the record
    /// when this object is outermost.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) { base.ReadStep(rs); }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) return;
      base.TransferData(ts);
    }
  }
}

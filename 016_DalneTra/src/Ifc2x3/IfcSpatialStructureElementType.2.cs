/*
 * Adds no attributes to IfcElementType: ReadStep defers straight to the base, and DoDebug and
 * TransferData only pass through to it.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcSpatialStructureElementType: IfcElementType
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCSPATIALSTRUCTUREELEMENTTYPE";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // At nesting 0 nothing is transferred; only a subclass that has begun an entity reaches the
      // base.
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
    }
  }
}

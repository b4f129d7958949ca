/*
 * Defines a distribution chamber element that adds no attributes of its own. Reading and debug
 * output defer to the flow element base, and TransferData wraps the base transfer in a single
 * entity begin and end at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDistributionChamberElement : IfcDistributionFlowElement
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
    public override string TypeString() { return "IFCDISTRIBUTIONCHAMBERELEMENT"; }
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
      // Nesting is raised so the base classes only add attributes. The entity begun above is ended
      // once, below, after related data has been attached.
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

/*
 * Defines a distribution flow element with no attributes of its own. Reading and debug output
 * defer to the distribution element base, and TransferData wraps the base transfer in one entity
 * begin and end at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDistributionFlowElement : IfcDistributionElement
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
    public override string TypeString() { return "IFCDISTRIBUTIONFLOWELEMENT"; }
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
      // Raising nesting keeps the base TransferData from beginning or ending its own entity, so
      // only this outermost call attaches related data and ends the entity.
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

/*
 * Defines a distribution flow element type with no attributes of its own. Reading defers to the
 * base. TransferData returns without writing anything when called at nesting zero, so it only
 * takes part when reached from a subclass's transfer.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDistributionFlowElementType : IfcDistributionElementType
  {
    #region IFC fields

    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      // At the outermost level, the debug line ends with " ... " instead of the closing
      // parenthesis.
      if (ds.nesting == 0)
      {
        Console.WriteLine(" ... ");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDISTRIBUTIONFLOWELEMENTTYPE"; }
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
        return;
      }
      base.TransferData(ts);
    }
    #endregion

  }
}

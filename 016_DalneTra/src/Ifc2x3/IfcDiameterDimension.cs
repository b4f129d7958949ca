/*
 * Defines a diameter dimension callout that adds no attributes of its own. Reading and debug
 * printing defer to the callout base class, and only the outermost debug call prints the record's
 * closing parenthesis.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDiameterDimension : IfcDimensionCurveDirectedCallout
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
    public override string TypeString() { return "IFCDIAMETERDIMENSION"; }
    #endregion

    #region Properties
    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
    #endregion
  }
}

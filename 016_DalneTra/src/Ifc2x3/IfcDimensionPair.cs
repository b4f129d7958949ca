/*
 * Defines a dimension pair relationship with no attributes of its own. Reading defers to the
 * callout relationship base, and the debug output's closing parenthesis is printed only at nesting
 * zero.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDimensionPair : IfcDraughtingCalloutRelationship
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
    public override string TypeString() { return "IFCDIMENSIONPAIR"; }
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

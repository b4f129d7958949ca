/*
 * Defines a dimension curve occurrence with no attributes of its own. ReadStep passes straight to
 * the annotation curve base, and DoDebug raises nesting so the base does not close the record
 * early.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDimensionCurve : IfcAnnotationCurveOccurrence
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
    public override string TypeString() { return "IFCDIMENSIONCURVE"; }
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

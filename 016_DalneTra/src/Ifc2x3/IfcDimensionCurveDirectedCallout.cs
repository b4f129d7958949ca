using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// The IfcDimensionCurveDirectedCallout is used for the IfcDimensionCurve callout elements. The most common dimension callouts are Radius, Diameter and Dimension, all of which are defined as enumerated values for the IfcDraughtingCallout attribute Name.
  /// </summary>
  /// <remarks>
  /// EXPRESS specification:
  /// <pre><code>
  /// ENTITY IfcDimensionCurveDirectedCallout
  ///   SUBTYPE OF (IfcDraughtingCallout);
  /// END_ENTITY;
  /// </code></pre>
  /// </remarks>
  // IFC2x3: Entity
  public class IfcDimensionCurveDirectedCallout : IfcDraughtingCallout
  {
    #region DoDebug
    /// <summary>
    /// Defines no attributes, so the dump is the base output with one closing parenthesis added at
    /// depth zero.
    /// </summary>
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
    public override string TypeString() { return "IFCDIMENSIONCURVEDIRECTEDCALLOUT"; }
    #endregion

    #region Properties
    #endregion

    #region ReadStep
    /// <summary>
    /// Every attribute comes from IfcDraughtingCallout, so reading is delegated to it.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
    #endregion
  }
}

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// A dimension callout relationship specifies that one callout is of the specified dimension type for another.
  /// </summary>
  /// <remarks>
  /// EXPRESS specification:
  /// <pre><code>
  /// ENTITY IfcDimensionCalloutRelationship
  ///   SUBTYPE OF (IfcDraughtingCalloutRelationship);
  /// END_ENTITY;
  /// </code></pre>
  /// </remarks>
  // IFC2x3: Entity
  public class IfcDimensionCalloutRelationship : IfcDraughtingCalloutRelationship
  {
    #region DoDebug
    /// <summary>
    /// Adds no attributes of its own; raising nesting around the base call means only this
    /// outermost call prints the closing parenthesis.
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
    public override string TypeString() { return "IFCDIMENSIONCALLOUTRELATIONSHIP"; }
    #endregion

    #region Properties
    #endregion

    #region ReadStep
    /// <summary>
    /// Declares no attributes, so the base class reads the full record.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
    #endregion
  }
}

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// The IfcDimensionCurveTerminator encapsulates the means to support graphical representations of terminators for dimension curves.
  /// </summary>
  /// <remarks>
  /// EXPRESS specification:
  /// <pre><code>
  /// ENTITY IfcDimensionCurveTerminator
  ///   SUBTYPE OF (IfcTerminatorSymbol);
  ///     Role : IfcDimensionExtentUsage;
  /// END_ENTITY;
  /// </code></pre>
  /// </remarks>
  // IFC2x3: Entity
  public class IfcDimensionCurveTerminator : IfcTerminatorSymbol
  {
    #region IFC fields

    private IfcDimensionExtentUsage role;
    #endregion

    #region DoDebug
    /// <summary>
    /// Role prints after every inherited attribute, matching its position as the last field of the
    /// record.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      DebugEnum(Role.ToString("G"), ref ds.firstAttrib);

      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDIMENSIONCURVETERMINATOR"; }
    #endregion

    #region Properties
    public IfcDimensionExtentUsage Role {
      get { return role; }
    }
    #endregion

    #region ReadStep
    /// <summary>
    /// The base reads first with nesting raised, so Role, the final attribute, is the only one read
    /// with the closing delimiter.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;

      RStepDelimiter delimiter = RStepDelimiter.Komma;

      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string sbuf))
      {
        // If Role is not a known enum name it keeps its default value, because the parse result is
        // not checked.
        Enum.TryParse<IfcDimensionExtentUsage>(sbuf, out role);
      }
    }
    #endregion
  }
}

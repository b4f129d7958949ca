using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// This entity provides the description of a single element of a derived concepts (either a more complex unit or a structured quantity) such as the unit elements that make up a derived unit.
  /// </summary>
  /// <remarks>
  /// A list of IfcDerivedUnitElements constitute the IfcDerivedUnit. It forms an auxiliary construct to the latter.<br />
  /// EXPRESS to STEP mapping example:
  /// <pre><code>
  /// #7=IfCDERIVEDUNITELEMENT(#8,1)
  /// </code></pre>
  /// EXPRESS specification:
  /// <pre><code>
  /// ENTITY IfcDerivedUnitElement;
  ///   Unit : IfcNamedUnit;
  ///   Exponent : INTEGER;
  /// END_ENTITY;
  /// </code></pre>
  /// </remarks>
  /// <var name="Unit">The reference to a unit that participates in a compound (or derived) unit framework.</var>
  /// <var name="Exponent">The strength of the reference unit on the derived unit.</var>
  // IFC2x3: Entity
  public class IfcDerivedUnitElement : IfcEntity
  {
    #region IFC fields

    private IfcId unit;

    private IfcInteger exponent;
    #endregion

    #region DoDebug
    /// <summary>
    /// Prints the unit reference and then the exponent, in file order.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      DebugIfcId(unit, ref ds.firstAttrib);
      IfcType.DebugType(exponent, ref ds.firstAttrib);


      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDERIVEDUNITELEMENT"; }
    #endregion

    #region Properties
    /// <summary>
    /// The reference to a unit that participates in a compound (or derived) unit framework.
    /// </summary>
    public IfcId Unit {
      get { return unit; }
    }

    public IfcNamedUnit GetUnit()
    {
      // Null when no unit was read or the referenced entity is not a named unit.
      return unit != null ? ifcDB.GetEntity(unit.DbId) as IfcNamedUnit : null;
    }

    /// <summary>
    /// The strength of the reference unit on the derived unit.
    /// </summary>
    public IfcInteger Exponent {
      get { return exponent; }
    }
    #endregion

    #region ReadStep
    /// <summary>
    /// No base call here, so the unit reference is the first attribute of the record.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter delimiter = RStepDelimiter.Komma;

      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref unit);

      // Exponent is the last attribute, so the record may end after it when this entity is
      // outermost.
      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      // Exponent is required; the text is handed to IfcInteger as read, with no range check here.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sbuf))
      {
        exponent = new IfcInteger(sbuf);
      }
    }
    #endregion
  }
}

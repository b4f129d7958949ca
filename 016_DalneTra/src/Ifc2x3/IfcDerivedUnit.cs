using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// An IfcDerivedUnit is a unit (for example the square metres) that is not in the set of base units (e.g. the metre) that define the SI system.
  /// </summary>
  /// <remarks>
  /// A derived unit must neither be a base unit nor a multiple of a base unit. Unit enumerations are used to indicate the proper interpretation of attribute values. They are interpreted in conjunction with the unit type. For example, unit prefixes are captured using IfcSIPrefix. IfcDerivedUnit uses IfcDerivedUnitEnum.<br />
  /// EXPRESS specification:
  /// <pre><code>
  /// ENTITY IfcDerivedUnit
  ///   SUBTYPE OF (IfcUnit);
  ///     Elements : SET [1:?] OF IfcDerivedUnitElement;
  ///     UnitType : IfcDerivedUnitEnum;
  ///     UserDefinedType : OPTIONAL IfcLabel;
  /// END_ENTITY;
  /// </code></pre>
  /// </remarks>
  /// <var name="Elements">Elements: list of the units with exponents that make up the composite or derived units.</var>
  /// <var name="UnitType">Derived unit type: indicates the nature of the unit and should not conflict with the Elements.</var>
  /// <var name="UserDefinedType">Descriptive name of the unit if the IfcDerivedUnit.UnitType is set to .USERDEFINED.</var>
  // IFC2x3: Entity
  public class IfcDerivedUnit : IfcEntity
  {
    #region IFC fields

    /// <summary>
    /// Elements: list of the units with exponents that make up the composite or derived units.
    /// </summary>
    private SetOf_IfcDerivedUnitElement_1_n elements;

    private IfcDerivedUnitEnum unitType;

    private IfcLabel userDefinedType;
    #endregion

    #region DoDebug
    /// <summary>
    /// Elements are printed as a parenthesised list whose separators are tracked apart from the
    /// attribute separators.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      bool firstInList = true;
      // Nothing is printed for the list when Elements was never read.
      if (DebugListOpen(Elements, ref ds.firstAttrib))
      {
        foreach(IfcId id in Elements)
        {
          DebugIfcId(id, ref firstInList);
        }
        Console.Write(")");
      }
      DebugEnum(UnitType.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(userDefinedType, ref ds.firstAttrib);


      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDERIVEDUNIT"; }
    #endregion

    #region Properties
    /// <summary>
    /// Elements: list of the units with exponents that make up the composite or derived units.
    /// </summary>
    public SetOf_IfcDerivedUnitElement_1_n Elements {
      get { return elements; }
    }

    /// <summary>
    /// Derived unit type: indicates the nature of the unit and should not conflict with the Elements.
    /// </summary>
    public IfcDerivedUnitEnum UnitType {
      get { return unitType; }
    }

    /// <summary>
    /// Descriptive name of the unit if the IfcDerivedUnit.UnitType is set to .USERDEFINED.
    /// </summary>
    public IfcLabel UserDefinedType {
      get { return userDefinedType; }
    }
    #endregion

    #region ReadStep
    /// <summary>
    /// Reads the attributes in file order: the element list, the unit type enum, then the optional
    /// user-defined name.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
      {
        elements = new SetOf_IfcDerivedUnitElement_1_n();

        bool finish = false;
        // Each element is read with a comma-or-parenthesis delimiter; the loop ends when the
        // reader sets finish at the list's closing parenthesis.
        while (!finish)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId sValue, ref finish))
          {
            elements.Add(sValue);
          }
        }

        rs.reader.ReadListEnd(delimiter);
      }
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string sbuf))
      {
        // An unrecognised enum name leaves unitType at its default value, because the TryParse
        // result is ignored.
        Enum.TryParse<IfcDerivedUnitEnum>(sbuf, out unitType);
      }

      // Only the final attribute may close the record, and only when this entity is not being read
      // as a base class.
      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string userDefinedTypeText))
      {
        userDefinedType = new IfcLabel(userDefinedTypeText);
      }
    }
    #endregion
  }
}

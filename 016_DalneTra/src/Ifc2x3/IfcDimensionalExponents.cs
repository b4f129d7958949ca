/*
 * Holds the seven integer exponents of a unit's base dimensions, read in fixed STEP order: length,
 * mass, time, electric current, thermodynamic temperature, amount of substance and luminous
 * intensity. The class derives directly from the entity root, and ReadStep neither calls a base
 * reader nor raises nesting. The properties simply return the parsed values.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// This entity holds the exponents, represented by the corresponding IfcInteger for each base dimension of a unit.
  /// </summary>
  /// <remarks>
  /// EXPRESS specification:
  /// <pre><code>
  /// ENTITY IfcDimensionalExponents;
  ///   LengthExponent : INTEGER;
  ///   MassExponent : INTEGER;
  ///   TimeExponent : INTEGER;
  ///   ElectricCurrentExponent : INTEGER;
  ///   ThermodynamicTemperatureExponent : INTEGER;
  ///   AmountOfSubstanceExponent : INTEGER;
  ///   LuminousIntensityExponent : INTEGER;
  /// END_ENTITY;
  /// </code></pre>
  /// </remarks>
  // IFC2x3: Entity
  public class IfcDimensionalExponents : IfcEntity
  {
    #region IFC fields

    private IfcInteger lengthExponent;

    private IfcInteger massExponent;

    private IfcInteger timeExponent;

    private IfcInteger electricCurrentExponent;

    private IfcInteger thermodynamicTemperatureExponent;

    private IfcInteger amountOfSubstanceExponent;

    private IfcInteger luminousIntensityExponent;
    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting keeps the base debug call from printing the closing parenthesis. The seven
      // exponents then print in the same order in which they were read.
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      IfcType.DebugType(lengthExponent, ref ds.firstAttrib);
      IfcType.DebugType(massExponent, ref ds.firstAttrib);
      IfcType.DebugType(timeExponent, ref ds.firstAttrib);
      IfcType.DebugType(electricCurrentExponent, ref ds.firstAttrib);
      IfcType.DebugType(thermodynamicTemperatureExponent, ref ds.firstAttrib);
      IfcType.DebugType(amountOfSubstanceExponent, ref ds.firstAttrib);
      IfcType.DebugType(luminousIntensityExponent, ref ds.firstAttrib);


      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDIMENSIONALEXPONENTS"; }
    #endregion

    #region Properties
    public IfcInteger LengthExponent {
      get { return lengthExponent; }
    }

    public IfcInteger MassExponent {
      get { return massExponent; }
    }

    public IfcInteger TimeExponent {
      get { return timeExponent; }
    }

    public IfcInteger ElectricCurrentExponent {
      get { return electricCurrentExponent; }
    }

    public IfcInteger ThermodynamicTemperatureExponent {
      get { return thermodynamicTemperatureExponent; }
    }

    public IfcInteger AmountOfSubstanceExponent {
      get { return amountOfSubstanceExponent; }
    }

    public IfcInteger LuminousIntensityExponent {
      get { return luminousIntensityExponent; }
    }
    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // The order of these reads must match the STEP attribute order. For example, a record
      // IFCDIMENSIONALEXPONENTS(1,0,-2,0,0,0,0) sets lengthExponent from "1", massExponent from
      // "0" and timeExponent from "-2".
      RStepDelimiter delimiter = RStepDelimiter.Komma;

      // Each exponent is required. When a read reports no value, the matching field is left null
      // and reading continues with the next attribute.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string lengthText))
      {
        lengthExponent = new IfcInteger(lengthText);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string massText))
      {
        massExponent = new IfcInteger(massText);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string timeText))
      {
        timeExponent = new IfcInteger(timeText);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string electricCurrentText))
      {
        electricCurrentExponent = new IfcInteger(electricCurrentText);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string thermodynamicTemperatureText))
      {
        thermodynamicTemperatureExponent = new IfcInteger(thermodynamicTemperatureText);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string amountOfSubstanceText))
      {
        amountOfSubstanceExponent = new IfcInteger(amountOfSubstanceText);
      }

      // The first six exponents are always followed by a comma. Only the seventh may end the
      // record, and then only when this entity is not nested inside another.
      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      // In the example above, the final "0" becomes luminousIntensityExponent, and the closing
      // parenthesis after it ends the record.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string luminousIntensityText))
      {
        luminousIntensityExponent = new IfcInteger(luminousIntensityText);
      }
    }
    #endregion
  }
}

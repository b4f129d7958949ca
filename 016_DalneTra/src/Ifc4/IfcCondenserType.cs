/*
 * Reads, prints and transfers an entity that adds one required enum to its parent's attributes.
 * Each method calls the base version with nesting raised, so the parent's attributes come first
 * and stay open. Only the outermost call writes the closing parenthesis or ends the entity, which
 * keeps the order parent then child.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifchvacdomain/lexical/ifccondensertype.htm
  /// Attributes:
  ///    ? PredefinedType                : IfcCondenserTypeEnum;            <b>Predefined generic types for a condenser that are specifically named in this document.</b>
  /// </summary>
  public class IfcCondenserType : IfcEnergyConversionDeviceType
  {
    /// <summary>
    /// Holds the enum's zero value until ReadStep parses a name that matches a member.
    /// </summary>
    private IfcCondenserTypeEnum predefinedType; // [] <b>Predefined generic types for a condenser that are specifically named in this document.</b>

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONDENSERTYPE";
    }


    public IfcCondenserTypeEnum PredefinedType { get => predefinedType;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      // A subclass calling in sees nesting above 0, so it keeps the comma and can add attributes
      // after this one.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumString))
      {
        // A name that matches no member leaves the field at zero.
        Enum.TryParse(enumString, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        // If EntityBegin returns false, the whole transfer is skipped.
        if (!ts.EntityBegin(TypeString()))
          return;
      }

      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      // Zero counts as unset and is skipped only when IgnoreEnumsNotSet is true.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
        ts.AddEnum(nameof(PredefinedType), this.predefinedType.ToString("G"));

      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  }
}

/*
 * Reads, prints and transfers an entity whose only attribute of its own is a required enum, built
 * on top of its parent class. DoDebug, ReadStep and TransferData each run the base version first
 * with the nesting counter raised, so the parent handles its attributes without closing the
 * record. Each then handles the enum, and only the outermost call (nesting 0) closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcproductextension/lexical/ifccompressortype.htm
  /// Attributes:
  ///    ? PredefinedType                : IfcCompressorTypeEnum;           <b>Predefined generic types for a flow moving device that are specifically named in this documents.</b>
  /// </summary>
  public class IfcCompressorType : IfcFlowMovingDeviceType
  {
    /// <summary>
    /// Holds the enum's zero value until ReadStep parses a name that matches a member.
    /// </summary>
    private IfcCompressorTypeEnum predefinedType; // [] <b>Predefined generic types for a flow moving device that are specifically named in this documents.</b>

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
      return "IFCCOMPRESSORTYPE";
    }


    public IfcCompressorTypeEnum PredefinedType { get => predefinedType;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      // Only the outermost class reads its last attribute with the closing-parenthesis delimiter.
      // A subclass raises nesting before calling in, so this class keeps a comma there.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumString))
      {
        // If the text is not a member name, TryParse leaves the field at zero.
        Enum.TryParse(enumString, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        // When EntityBegin refuses this type name, nothing at all is transferred.
        if (!ts.EntityBegin(TypeString()))
          return;
      }

      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      // When IgnoreEnumsNotSet is true, a zero value is left out.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
        ts.AddEnum(nameof(PredefinedType), this.predefinedType.ToString("G"));

      if (ts.nesting == 0)
      {
        // Attached data and the entity end are sent once, by the outermost call only.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  }
}

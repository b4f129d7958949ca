using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcproductextension/lexical/ifcconstructionequipmentresource.htm
  /// Attributes:
  ///    inherited ResourceIdentifier    : optional IfcIdentifier; <b>Optional identifier or code of the resource.</b>
  ///    inherited ResourceGroup         : optional IfcLabel; <b>An optional string that is used to group similar resources into categories.</b>
  ///    inherited ResourceConsumption   : optional IfcResourceConsumptionEnum; <b>Enumerated value indicating the manner in which the resource is consumed by the construction process.</b>
  ///    inherited BaseQuantity          : optional IfcMeasureWithUnit; <b>Default unit of measure to be used by a task when employing the resource.</b> NOTE: This is used by schedule control type applications to provide consistent units of measure support for resource quantity taking.
  ///    ? PredefinedType                : optional IfcConstructionEquipmentResourceTypeEnum; <b>Predefined generic types for a construction equipment resource that are specifically named in this document.</b>
  /// </summary>
  public class IfcConstructionEquipmentResource : IfcConstructionResource
  {
    private IfcConstructionEquipmentResourceTypeEnum predefinedType; // [] <b>Predefined generic types for a construction equipment resource that are specifically named in this document.</b>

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
      return "IFCCONSTRUCTIONEQUIPMENTRESOURCE";
    }


    public IfcConstructionEquipmentResourceTypeEnum PredefinedType { get => predefinedType;}

    /// <summary>
    /// The inherited resource attributes are read first, by the base, with nesting raised.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      // PredefinedType is last, so at nesting 0 its delimiter consumes the closing parenthesis.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The value is optional. When it is missing or fails to parse, predefinedType stays 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumString))
      {
        Enum.TryParse(enumString, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        // Only the outermost class opens the entity, and a refused EntityBegin skips the whole
        // transfer.
        if (!ts.EntityBegin(TypeString()))
          return;
      }

      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      // A zero value counts as unset and is dropped when the transfer ignores unset enums.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
        ts.AddEnum(nameof(PredefinedType), this.predefinedType.ToString("G"));

      // Attached data and the entity end are written only once, at the outermost level.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  }
}

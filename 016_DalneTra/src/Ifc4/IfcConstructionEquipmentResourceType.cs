using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcproductextension/lexical/ifcconstructionequipmentresourcetype.htm
  /// Attributes:
  ///    inherited ResourceType          : optional IfcLabel; <b>The name that is assigned to the element type.</b>
  ///    ? PredefinedType                : IfcConstructionEquipmentResourceTypeEnum; <b>Predefined generic types for a construction equipment resource that are specifically named in this document.</b>
  /// </summary>
  public class IfcConstructionEquipmentResourceType : IfcConstructionResourceType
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
      return "IFCCONSTRUCTIONEQUIPMENTRESOURCETYPE";
    }


    public IfcConstructionEquipmentResourceTypeEnum PredefinedType { get => predefinedType;}

    public override void ReadStep(IfcReadStruct rs)
    {
      // The inherited ResourceType is read by the base before PredefinedType.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The value is required here, unlike on the resource occurrence. A failed parse still leaves
      // it at 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumString))
      {
        Enum.TryParse(enumString, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        // The entity is begun only at the outermost level. If EntityBegin returns false, nothing
        // is written.
        if (!ts.EntityBegin(TypeString()))
          return;
      }

      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      // A zero value is skipped when unset enums are ignored.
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

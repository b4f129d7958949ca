/*
 * Gives an electric appliance type a required PredefinedType enumeration on top of
 * IfcFlowTerminalType. Each operation calls the base first with nesting raised, so inherited
 * attributes come before this enum, and only the outermost call finishes the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcElectricApplianceType : IfcFlowTerminalType
  {
    IfcElectricApplianceTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCELECTRICAPPLIANCETYPE"; }

    public IfcElectricApplianceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      // Required for the type object. A member name is parsed case-sensitively by the default
      // TryParse, and a mismatch leaves the zero value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, lastType, out enumStr))
        Enum.TryParse<IfcElectricApplianceTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // Inner calls from subclasses skip EntityBegin because the outermost caller has already
      // started the entity.
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcElectricApplianceTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

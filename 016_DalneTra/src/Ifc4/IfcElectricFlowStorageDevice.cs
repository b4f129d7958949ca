/*
 * Adds the optional PredefinedType enumeration to an electric flow storage device, derived from
 * IfcFlowStorageDevice. Reading, debug printing and transfer all go through the base class first,
 * then handle this enum last, and only the outermost call frames the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcElectricFlowStorageDevice : IfcFlowStorageDevice
  {
    IfcElectricFlowStorageDeviceTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCELECTRICFLOWSTORAGEDEVICE"; }

    public IfcElectricFlowStorageDeviceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      // If the optional value is absent, the reader returns false, no parse happens and the field
      // keeps its previous value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcElectricFlowStorageDeviceTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcElectricFlowStorageDeviceTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        // TransferAttached runs only at nesting 0, so it runs once per entity, after its last
        // attribute and before EntityEnd.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

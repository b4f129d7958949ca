/*
 * Attaches the optional PredefinedType enumeration to an electric appliance occurrence derived
 * from IfcFlowTerminal. Debug printing, STEP reading and transfer each run the base chain with a
 * raised nesting counter, then handle this enum as the final attribute.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcElectricAppliance : IfcFlowTerminal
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

    public override string TypeString() { return "IFCELECTRICAPPLIANCE"; }

    public IfcElectricApplianceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      // Occurrences read the enum as Optional. A name that does not match a member gives the
      // enum's zero value through TryParse.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcElectricApplianceTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The enum is skipped only when unset enums are ignored and the value is not_set. In every
      // other case it is added under the name PredefinedType.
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

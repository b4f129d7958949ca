/*
 * Carries a required PredefinedType enumeration for an electric distribution board type, derived
 * from IfcFlowControllerType. Inherited attributes are read, printed and transferred first, and
 * this enum comes after them in every operation.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcElectricDistributionBoardType : IfcFlowControllerType
  {
    IfcElectricDistributionBoardTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      // Only the outermost DoDebug prints the closing parenthesis and ends the line. Nested calls
      // from subclasses leave the entity open for more attributes.
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCELECTRICDISTRIBUTIONBOARDTYPE"; }

    public IfcElectricDistributionBoardTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, lastType, out enumStr))
        Enum.TryParse<IfcElectricDistributionBoardTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Writes the enum by its general name string. A not_set value is dropped only when the
      // transfer is set to ignore unset enums.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcElectricDistributionBoardTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

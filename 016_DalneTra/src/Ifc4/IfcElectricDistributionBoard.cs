/*
 * Adds the optional PredefinedType enumeration to an electric distribution board, a flow
 * controller occurrence. The three overrides share the pattern of raising nesting around the base
 * call and acting on the entity frame only when nesting returns to zero.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcElectricDistributionBoard : IfcFlowController
  {
    IfcElectricDistributionBoardTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCELECTRICDISTRIBUTIONBOARD"; }

    public IfcElectricDistributionBoardTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      // Nesting is compared after it is restored. A value of 0 means this class is the most
      // derived one being read, so its enum closes the parameter list.
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcElectricDistributionBoardTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcElectricDistributionBoardTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        // Attached data follows all attributes and precedes EntityEnd. Reordering these calls
        // would place it outside the entity.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

/*
 * Holds the required PredefinedType enumeration of a duct fitting type on top of the attributes of
 * IfcFlowFittingType. It reads, debug-prints and transfers that enumeration only after the base
 * chain has handled every inherited attribute. Each method raises the shared nesting counter
 * around its base call, so only the call made directly on this entity (nesting 0) opens or closes
 * the entity output.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcDuctFittingType : IfcFlowFittingType
  {
    IfcDuctFittingTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCDUCTFITTINGTYPE"; }

    public IfcDuctFittingTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      // The attribute is required for type objects. If the text names no member, Enum.TryParse
      // sets the field to the enum's zero value instead of throwing.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, lastType, out enumStr))
        Enum.TryParse<IfcDuctFittingTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcDuctFittingTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

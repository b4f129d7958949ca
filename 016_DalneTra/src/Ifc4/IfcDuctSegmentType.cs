/*
 * Carries the required PredefinedType enumeration of a duct segment type on top of
 * IfcFlowSegmentType. It follows the same nested-call pattern as its neighbours: base attributes
 * come first, then this enum, and the outermost call frames the whole entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcDuctSegmentType : IfcFlowSegmentType
  {
    IfcDuctSegmentTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCDUCTSEGMENTTYPE"; }

    public IfcDuctSegmentTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, lastType, out enumStr))
        Enum.TryParse<IfcDuctSegmentTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The enum is written unless the transfer ignores unset enums and the value is not_set. For
      // example, with IgnoreEnumsNotSet true and not_set, nothing is added, while any other member
      // is still added.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcDuctSegmentTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

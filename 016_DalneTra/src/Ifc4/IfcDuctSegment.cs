/*
 * Adds the optional PredefinedType enumeration to a duct segment occurrence derived from
 * IfcFlowSegment. Reading, debug output and transfer each pass through the base chain first and
 * then handle this enum as the final attribute.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcDuctSegment : IfcFlowSegment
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

    public override string TypeString() { return "IFCDUCTSEGMENT"; }

    public IfcDuctSegmentTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      // At nesting 0 no subclass attribute follows, so this enum is the entity's last parameter
      // and is read with KommaParen. Otherwise a plain comma is expected because a subclass still
      // reads after it.
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcDuctSegmentTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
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

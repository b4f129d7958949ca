/*
 * Extends IfcEarthworksElement with an optional PredefinedType enumeration for earthworks fill.
 * Every base call passes through that class to IfcBuiltElement before this enum is read, printed
 * or transferred as the final attribute.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcEarthworksFill : IfcEarthworksElement
  {
    IfcEarthworksFillTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCEARTHWORKSFILL"; }

    public IfcEarthworksFillTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      // Optional occurrence attribute. When the reader reports a value, it is parsed by its member
      // name, and unknown names leave the enum's zero value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcEarthworksFillTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // With ignoring off, the value is always added, including not_set. With ignoring on, only a
      // set value is added.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEarthworksFillTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

/*
 * Adds the optional PredefinedType enumeration to an earthworks cut, which is a subtraction
 * feature. The class reads it, prints it for debugging and transfers it after all inherited
 * attributes, using the shared nesting counters to frame the entity once.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcEarthworksCut : IfcFeatureElementSubtraction
  {
    IfcEarthworksCutTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCEARTHWORKSCUT"; }

    public IfcEarthworksCutTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting keeps the base chain from seeing nesting 0, the condition these classes
      // use to pick the closing delimiter. The counter is restored before this class chooses its
      // own delimiter.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcEarthworksCutTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEarthworksCutTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

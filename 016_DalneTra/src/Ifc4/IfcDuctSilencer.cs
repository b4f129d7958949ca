/*
 * Stores the optional PredefinedType enumeration of a duct silencer occurrence derived from
 * IfcFlowTreatmentDevice. The class reads, prints and transfers it after its base, sharing one
 * nesting counter per operation to decide which call starts and finishes the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcDuctSilencer : IfcFlowTreatmentDevice
  {
    IfcDuctSilencerTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // The firstAttrib flag is passed by reference, the same flag the inherited attributes used,
      // so this value continues the attribute list the base chain started.
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCDUCTSILENCER"; }

    public IfcDuctSilencerTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, lastType, out enumStr))
        Enum.TryParse<IfcDuctSilencerTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcDuctSilencerTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      // TransferAttached runs before EntityEnd, so the attached data is added while the entity is
      // still open. Only the outermost call does this, so it happens once per entity.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

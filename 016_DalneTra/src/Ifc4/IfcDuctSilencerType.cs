/*
 * Gives a duct silencer type a required PredefinedType enumeration on top of
 * IfcFlowTreatmentDeviceType. Debug printing, STEP reading and transfer each delegate to the base
 * chain first, then handle this value at the end.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcDuctSilencerType : IfcFlowTreatmentDeviceType
  {
    IfcDuctSilencerTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCDUCTSILENCERTYPE"; }

    public IfcDuctSilencerTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      string enumStr;
      // The attribute is marked Required here, unlike the optional one on the occurrence class. A
      // name that fails to parse still leaves the enum's zero value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, lastType, out enumStr))
        Enum.TryParse<IfcDuctSilencerTypeEnum>(enumStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // A false EntityBegin at the outermost level skips the whole entity, so no base data, no
      // attribute and no end marker is transferred.
      if (ts.nesting == 0)
        if (ts.EntityBegin(TypeString()) == false) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcDuctSilencerTypeEnum.not_set)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

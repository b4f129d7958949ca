/*
 * A flow terminal with one optional predefined type enum, read from STEP as text, parsed into
 * IfcAudioVisualApplianceTypeEnum, and printed or transferred by its G-format name.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Text.Json;

namespace DalneTra.Ifc4
{
  public class IfcAudioVisualAppliance : IfcFlowTerminal
  {
    private IfcAudioVisualApplianceTypeEnum predefinedType;
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCAUDIOVISUALAPPLIANCE"; }
    public IfcAudioVisualApplianceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      // If no enum is read, predefinedType keeps its current value. A failed Enum.TryParse sets it
      // to 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, c, out string str))
        Enum.TryParse(str, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString()))) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The value 0 counts as not set. It is written only when the transfer does not ignore unset
      // enums or when the value is nonzero.
      if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

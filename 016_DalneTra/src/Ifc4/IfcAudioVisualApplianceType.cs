/*
 * A flow terminal type with a required predefined type enum, which ReadStep parses from its STEP
 * name and TransferData writes as PredefinedType.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Text.Json;

namespace DalneTra.Ifc4
{
  public class IfcAudioVisualApplianceType : IfcFlowTerminalType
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
    public override string TypeString() { return "IFCAUDIOVISUALAPPLIANCETYPE"; }
    public IfcAudioVisualApplianceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      // Although the enum is read as Required, its value is kept only if Enum.TryParse succeeds.
      // On failure, predefinedType becomes 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, c, out string str))
        Enum.TryParse(str, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // The outermost call opens the entity and stops if EntityBegin returns false. The enum is
      // then skipped when it is 0 and ts.IgnoreEnumsNotSet() is true.
      if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString()))) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

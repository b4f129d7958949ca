/*
 * Handles a stack terminal type: a required enum follows the inherited flow terminal type
 * attributes. Reading, dumping and transfer treat it the same way, and each method wraps its base
 * call in a raised nesting count.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcStackTerminalType : IfcFlowTerminalType
  {
    IfcStackTerminalTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSTACKTERMINALTYPE"; }
    public IfcStackTerminalTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

      string rStr;
      // The enum is required. An unparsable value makes TryParse set the field to 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // When IgnoreEnumsNotSet is on, a 0 value is not written at all.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      // Attached data and the entity end come only from the outermost call, after every attribute.
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}

/*
 * Reads, prints and transfers a stack terminal type, which adds one predefined type enum after the
 * flow terminal type attributes; every operation handles the base class first at a raised nesting
 * level.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcStackTerminalType: IfcFlowTerminalType
  {
    private IfcStackTerminalTypeEnum predefinedType = 0;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCSTACKTERMINALTYPE";
    }

    public IfcStackTerminalTypeEnum PredefinedType
    {
      get { return predefinedType; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      // With one own attribute, this read is the record's last when nesting is 0, so it takes the
      // closing parenthesis; when nested under a subclass it stops at a comma.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      string error;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // At nesting 0 the entity is begun here, and nothing is sent if EntityBegin declines it.
      if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // A predefinedType left at 0, including after a failed parse, is skipped when the sink
      // ignores unset enums.
      if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

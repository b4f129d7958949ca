/*
 * Handles a stair flight type: a required enum follows the built element type attributes in STEP
 * reading, debug output and transfer. Only the outermost call closes the record, prints ')' and
 * ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcStairFlightType : IfcBuiltElementType
  {
    IfcStairFlightTypeEnum predefinedType;
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSTAIRFLIGHTTYPE"; }
    public IfcStairFlightTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // The enum is the only attribute and therefore the last one, so at top level it takes the
      // closing delimiter straight away.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      string rStr;
      // A failed parse sets the field to 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);
    }
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}

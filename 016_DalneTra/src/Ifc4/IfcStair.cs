/*
 * Handles a stair occurrence: an optional enum is appended to the built element attributes in STEP
 * reading, debug printing and transfer. It always comes after the base, so the attribute order
 * matches the record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcStair : IfcBuiltElement
  {
    IfcStairTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      // Only the outermost call closes the debug line.
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSTAIR"; }
    public IfcStairTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

      string rStr;
      // An absent value leaves the field unchanged, and an unparsable one sets it to 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // EntityBegin is tried only at top level, and a false result there skips the whole entity.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}

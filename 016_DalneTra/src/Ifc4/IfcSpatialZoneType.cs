/*
 * Handles a spatial zone type: after the spatial element type attributes it reads a required enum
 * and then an optional long name, in the same order in ReadStep, DoDebug and TransferData.
 * Top-level calls open and close the entity themselves, and base calls run with nesting raised.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcSpatialZoneType : IfcSpatialElementType
  {
    IfcSpatialZoneTypeEnum predefinedType;
    IfcLabel? longName;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(longName, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSPATIALZONETYPE"; }
    public IfcSpatialZoneTypeEnum PredefinedType { get { return predefinedType; } }
    public IfcLabel? LongName { get { return longName; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      string rStr;
      // The enum is read with a plain comma because the long name always follows it. A failed
      // parse leaves the field at 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);

      // The delimiter is switched only now, so only the final attribute ends the record at top
      // level.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) longName = new IfcLabel(rStr);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The value 0, whether from absence or a failed parse, is dropped when the transfer ignores
      // unset enums.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      IfcBase.TypeTransferData(ts, longName, "LongName");
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}

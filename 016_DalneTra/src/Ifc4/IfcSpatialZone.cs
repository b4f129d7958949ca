/*
 * Handles a spatial zone occurrence: it reads, dumps and transfers an optional enum after the
 * inherited spatial element attributes. Unlike its base, TransferData here opens the entity with
 * EntityBegin at top level and writes the base and own attributes with nesting raised. It then
 * transfers attached data and calls EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSpatialZone : IfcSpatialElement
  {
    IfcSpatialZoneTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSPATIALZONE"; }
    public IfcSpatialZoneTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

      string rStr;
      // The enum is optional, so an absent value leaves it at 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // If EntityBegin returns false, nothing else is written, not even attached data.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}

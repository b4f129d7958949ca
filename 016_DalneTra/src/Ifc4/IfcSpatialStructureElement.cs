/*
 * Adds an optional composition enum after the spatial element attributes when reading, dumping and
 * transferring. It sits between the long name read by its base and the attributes of any subclass.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSpatialStructureElement : IfcSpatialElement
  {
    IfcElementCompositionEnum compositionType;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(compositionType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSPATIALSTRUCTUREELEMENT"; }
    public IfcElementCompositionEnum CompositionType { get { return compositionType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

      string rStr;
      // If the reader reports no value, the field is left untouched, which is 0 on a fresh object.
      // A failed parse also sets it to 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out rStr)) Enum.TryParse(rStr, out compositionType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) return;
      base.TransferData(ts);
      // When IgnoreEnumsNotSet is on, the value 0 is treated as unset and skipped.
      if (!ts.IgnoreEnumsNotSet() || compositionType != 0) ts.AddEnum("CompositionType", compositionType.ToString("G"));
    }
  }
}

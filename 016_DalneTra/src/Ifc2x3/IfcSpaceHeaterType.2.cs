/*
 * Adds a required space heater type enum to an energy conversion device type. It is read after the
 * base's attributes, and as the only added attribute it carries the closing delimiter at nesting
 * zero. It is then printed for debugging and added to the transfer entity block.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSpaceHeaterType : IfcEnergyConversionDeviceType {
    DalneTra.Ifc2x3.Enums.IfcSpaceHeaterTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSPACEHEATERTYPE"; }
    public DalneTra.Ifc2x3.Enums.IfcSpaceHeaterTypeEnum PredefinedType { get { return predefinedType; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      string s;
      // The TryParse result is ignored, so text that names no member leaves predefinedType at
      // numeric zero.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out s)) {
        Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcSpaceHeaterTypeEnum>(s, out predefinedType);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // With IgnoreEnumsNotSet on, zero is taken as unset and skipped; any other value is added by
      // name.
      if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0) 
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

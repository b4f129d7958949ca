/*
 * Adds a required slab type enum to a building element type. It follows the base's attributes in
 * reading, debug output and transfer. As the only added attribute it carries the closing delimiter
 * at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSlabType : IfcBuildingElementType {
    DalneTra.Ifc2x3.Enums.IfcSlabTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSLABTYPE"; }
    public DalneTra.Ifc2x3.Enums.IfcSlabTypeEnum PredefinedType { get { return predefinedType; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      string s;
      // Required occurrence differs from IfcSlab, but a name that fails to parse still yields the
      // default, numeric zero, because the TryParse result is ignored.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out s)) {
        Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcSlabTypeEnum>(s, out predefinedType);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      // Only the outermost call opens the entity block; nested calls add their attributes to a
      // block already begun.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // A zero value is treated as unset and is left out when IgnoreEnumsNotSet is on.
      if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0) 
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

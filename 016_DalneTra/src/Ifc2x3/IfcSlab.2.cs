/*
 * Adds an optional slab type enum to a building element. It is read after the base's attributes
 * and written in both debug and transfer output. Because it is the only added attribute, it takes
 * the closing delimiter whenever the read is outermost.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSlab : IfcBuildingElement {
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
    public override string TypeString() { return "IFCSLAB"; }
    public DalneTra.Ifc2x3.Enums.IfcSlabTypeEnum PredefinedType { get { return predefinedType; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      string s;
      // The TryParse result is ignored; text that names no member leaves predefinedType at the
      // enum default, numeric zero.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out s)) {
        Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcSlabTypeEnum>(s, out predefinedType);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Zero counts as unset. With IgnoreEnumsNotSet on, a zero value is skipped and any other
      // value is added by its member name; with it off, the name is always added.
      if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0) 
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

/*
 * Models a facility that adds an optional railway predefined type enum to its base attributes. The
 * STEP reader, debug printer and transfer target are shared with the base class through nesting
 * counters. Only the top-level call ends the record, prints ")" or calls EntityBegin and
 * EntityEnd.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRailway : IfcFacility {
    private Ifc4Enums.IfcRailwayTypeEnum predefinedType; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAILWAY"; }

    public Ifc4Enums.IfcRailwayTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      // The base reads its attributes first, in file order, before this class's trailing enum.
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      string? inp;
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out inp)) {
        Ifc4Enums.IfcRailwayTypeEnum.TryParse(inp, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // If IgnoreEnumsNotSet() returns false, the enum is added even when it is 0.
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      if (ts.nesting == 0) {
        // TransferAttached and EntityEnd run once, at nesting zero, after the base attributes and
        // the enum.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

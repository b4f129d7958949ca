/*
 * Models a facility part that adds an optional railway part predefined type enum to its base
 * attributes. Each of ReadStep, DoDebug and TransferData calls the base class with a raised
 * nesting counter and then handles the enum. The outermost call finishes the record, the debug
 * line or the transferred entity.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRailwayPart : IfcFacilityPart {
    private Ifc4Enums.IfcRailwayPartTypeEnum predefinedType; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAILWAYPART"; }

    public Ifc4Enums.IfcRailwayPartTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      string? inp;
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out inp)) {
        // A value that does not parse leaves predefinedType at 0, the same as an absent optional
        // value on a new object.
        Ifc4Enums.IfcRailwayPartTypeEnum.TryParse(inp, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // With ignore-unset enabled, a 0 here is dropped and any other value is added under the name
      // PredefinedType.
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

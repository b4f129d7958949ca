/*
 * Models a built element that adds an optional predefined type enum to its base attributes.
 * ReadStep, DoDebug and TransferData run the base class under a raised nesting counter. The enum
 * is the only own attribute, so at level zero it ends the STEP record. Transfer opens the entity,
 * adds the enum and ends it with attached data.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRail : IfcBuiltElement {
    private Ifc4Enums.IfcRailTypeEnum predefinedType; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAIL"; }

    public Ifc4Enums.IfcRailTypeEnum PredefinedType { get { return predefinedType; } }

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
        // When parsing fails, Enum.TryParse sets predefinedType to 0, which TransferData treats as
        // not set.
        Ifc4Enums.IfcRailTypeEnum.TryParse(inp, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The enum is left out only when the target ignores unset enums and the value is 0.
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

/*
 * Models a built element type that adds a required ramp flight predefined type enum to its base
 * attributes. Reading, debug printing and transfer each call the base class first under a raised
 * nesting counter. The outermost call then adds the enum and ends the record, the printed line or
 * the transferred entity.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRampFlightType : IfcBuiltElementType {
    private Ifc4Enums.IfcRampFlightTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAMPFLIGHTTYPE"; }

    public Ifc4Enums.IfcRampFlightTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      string? inp;
      // Although the enum is Required, predefinedType is assigned only when ReadNextEnum returns
      // true.
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out inp)) {
        Ifc4Enums.IfcRampFlightTypeEnum.TryParse(inp, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // For example, a predefinedType of 0 is omitted when IgnoreEnumsNotSet() returns true, and
      // written when it returns false.
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

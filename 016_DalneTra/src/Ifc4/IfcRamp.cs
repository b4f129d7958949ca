/*
 * Models a built element that adds an optional ramp predefined type enum to its base attributes.
 * Reading, debug printing and transfer each run the base class first with a nesting counter
 * raised. Only the outermost call ends the STEP record, prints ")" or opens and closes the
 * transferred entity.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRamp : IfcBuiltElement {
    private Ifc4Enums.IfcRampTypeEnum predefinedType; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      // The raised counter tells the base DoDebug it is nested, so the closing ")" is printed only
      // after this enum.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAMP"; }

    public Ifc4Enums.IfcRampTypeEnum PredefinedType { get { return predefinedType; } }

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
        Ifc4Enums.IfcRampTypeEnum.TryParse(inp, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The enum is sent unless unset enums are ignored and the value is 0.
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

/*
 * Models a built element type that adds a required predefined type enum to its base attributes.
 * Each operation calls the base class under a raised nesting counter, so only the outermost call
 * ends the record. That is the closing delimiter on read, ")" on debug, and EntityEnd on transfer.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRailType : IfcBuiltElementType {
    private Ifc4Enums.IfcRailTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAILTYPE"; }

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
      // The enum is marked Required. If the read still returns false, predefinedType keeps its
      // earlier value.
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out inp)) {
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
      // With IgnoreEnumsNotSet() true, a value of 0 is skipped and any other value is added. With
      // false, the value is always added.
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

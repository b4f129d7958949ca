/*
 * Models a built element that adds an optional ramp flight predefined type enum to its base
 * attributes. ReadStep, DoDebug and TransferData delegate to the base under a raised nesting
 * counter before handling the enum. Only the top level closes the record or entity.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;
using Ifc4Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
  public class IfcRampFlight : IfcBuiltElement {
    private Ifc4Enums.IfcRampFlightTypeEnum predefinedType; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCRAMPFLIGHT"; }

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
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out inp)) {
        // Enum.TryParse matches member names case-sensitively, and on failure it sets
        // predefinedType to 0.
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
      if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
        ts.AddEnum("PredefinedType", predefinedType.ToString());
      // Attached data is transferred only by the outermost call, just before EntityEnd.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

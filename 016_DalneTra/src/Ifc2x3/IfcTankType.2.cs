/*
 * Extends a flow storage device type with one enum, PredefinedType. The class reads it from STEP,
 * prints it, and passes it to a transfer target after the base attributes.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTankType : IfcFlowStorageDeviceType {
    private Enums.IfcTankTypeEnum predefinedType;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTANKTYPE";
    }

    public Enums.IfcTankTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(Core.IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      // The enum is the only attribute here, so the closing delimiter is chosen before it is read.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      string str;
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delim, out str)) {
        // TryParse sets predefinedType to 0 when the text matches no member name, and TransferData
        // treats 0 as unset.
        System.Enum.TryParse(str, out predefinedType);
      }
    }

    public override void TransferData(Core.IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The enum is sent unless the target ignores unset enums and the value is 0. A failed parse
      // in ReadStep also leaves the value at 0.
      if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0) {
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      }
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

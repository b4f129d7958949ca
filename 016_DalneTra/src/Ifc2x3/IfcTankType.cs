/*
 * Adds a predefined tank kind to a flow-storage device type. The value is parsed from a STEP
 * enumeration string, echoed by DoDebug and sent to the transfer target under the name
 * PredefinedType, always after the inherited attributes. Only the outermost call of each method
 * opens and closes the entity.
 */
using System;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcTankType : IfcFlowStorageDeviceType
  {
    private IfcTankTypeEnum predefinedType;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCTANKTYPE";
    }


    public IfcTankTypeEnum PredefinedType  { get { return predefinedType; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, delimiter, out string stmp)) {
        // If the text matches no IfcTankTypeEnum member, TryParse fails and predefinedType becomes
        // the enum's default value.
        Enum.TryParse(stmp, out predefinedType);
      }
    }


    public override void TransferData(DalneTra.Core.IfcTransfer ts)  {
      if (ts.nesting==0)
        if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

        // The default enum value is skipped only when the target ignores unset enums; otherwise
        // every value is written.
        if (!ts.IgnoreEnumsNotSet() || predefinedType!=default(IfcTankTypeEnum)) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

      if (ts.nesting==0) {
        TransferAttached(ts);  ts.EntityEnd();
      }
    }

  }
}

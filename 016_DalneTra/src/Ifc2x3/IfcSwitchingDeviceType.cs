/*
 * Holds the predefined switching-device kind as an enum parsed from STEP text, prints it for
 * debugging and passes it to a transfer target. ReadStep, DoDebug and TransferData each run the
 * base class first with nesting raised by one. Inherited attributes therefore come before
 * predefinedType, and only the outermost call opens and closes the entity.
 */
using System;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcSwitchingDeviceType : IfcFlowControllerType
  {
    private IfcSwitchingDeviceTypeEnum predefinedType;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCSWITCHINGDEVICETYPE";
    }


    public IfcSwitchingDeviceTypeEnum PredefinedType  { get { return predefinedType; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, delimiter, out string stmp)) {
        // A string that names no enum member makes TryParse fail and set predefinedType to the
        // enum's default value.
        Enum.TryParse(stmp, out predefinedType);
      }
    }


    public override void TransferData(DalneTra.Core.IfcTransfer ts)  {
      // Only the outermost call begins the entity; if EntityBegin returns false, nothing is
      // written and the base classes are not visited.
      if (ts.nesting==0)
        if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

        // When the target ignores unset enums, a value equal to the enum default counts as unset
        // and is skipped. Any other value, or any value when the target does not ignore them, is
        // added.
        if (!ts.IgnoreEnumsNotSet() || predefinedType!=default(IfcSwitchingDeviceTypeEnum)) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

      if (ts.nesting==0) {
        TransferAttached(ts);  ts.EntityEnd();
      }
    }

  }
}

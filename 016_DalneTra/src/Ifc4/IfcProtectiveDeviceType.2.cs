/*
 * Gives the flow controller type a required PredefinedType enum. It is read after the base
 * attributes, printed by DoDebug and sent by TransferData. Nesting counters raised around each
 * base call keep the closing of the record and the entity begin and end at the outermost class. A
 * zero value is left out when the sink ignores unset enums.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcProtectiveDeviceType : IfcFlowControllerType
  {
    private IfcProtectiveDeviceTypeEnum predefinedType;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCPROTECTIVEDEVICETYPE";
    }


    public IfcProtectiveDeviceTypeEnum PredefinedType { get { return predefinedType; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // As the record's last attribute, the enum is read with KommaParen at the outermost level.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string hstr)) {
        // A name with no matching member leaves zero in the field.
        Enum.TryParse(hstr, out predefinedType);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || (this.PredefinedType != 0)) {
        ts.AddEnum("PredefinedType", this.PredefinedType.ToString("G"));
      }
      // Attached data and the entity end belong to the outermost call only.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

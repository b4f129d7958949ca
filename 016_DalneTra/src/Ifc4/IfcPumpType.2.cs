/*
 * Adds a required PredefinedType enum to the flow moving device type. ReadStep takes it from the
 * record after the base attributes, DoDebug prints it, and TransferData passes it to the sink. A
 * zero value is dropped when the sink ignores unset enums. Nesting counters keep the record
 * closing and the entity begin and end at the outermost class.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcPumpType : IfcFlowMovingDeviceType
  {
    private IfcPumpTypeEnum predefinedType;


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
      return "IFCPUMPTYPE";
    }


    public IfcPumpTypeEnum PredefinedType { get { return predefinedType; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // At the outermost level the enum ends the record and is read with KommaParen.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string hstr)) {
        // If the name matches no member, the field is left at zero.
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
      // Attached data and EntityEnd are sent only by the outermost call.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

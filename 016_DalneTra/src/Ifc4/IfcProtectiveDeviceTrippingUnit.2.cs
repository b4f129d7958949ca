/*
 * Extends the distribution control element with an optional PredefinedType enum. ReadStep takes it
 * from the record after the base attributes, DoDebug writes it, and TransferData passes it to the
 * sink. A zero value is skipped on transfer when the sink ignores unset enums. Nesting counters
 * keep the record ending, the debug line ending and the entity begin and end at the outermost
 * class.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcProtectiveDeviceTrippingUnit : IfcDistributionControlElement
  {
    private IfcProtectiveDeviceTrippingUnitTypeEnum predefinedType;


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
      return "IFCPROTECTIVEDEVICETRIPPINGUNIT";
    }


    public IfcProtectiveDeviceTrippingUnitTypeEnum PredefinedType { get { return predefinedType; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The enum ends the record at the outermost level, hence KommaParen there.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string hstr)) {
        // An unknown name sets the field to zero.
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
      // Attached data and EntityEnd are sent only at the outermost level.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

/*
 * Adds one enum attribute, PredefinedType, to the base flow controller. ReadStep reads it after
 * the base attributes, DoDebug prints it, and TransferData sends it. The nesting counters around
 * each base call let only the outermost class close the record and the debug line, and begin and
 * end the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcProtectiveDevice : IfcFlowController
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
      return "IFCPROTECTIVEDEVICE";
    }


    public IfcProtectiveDeviceTypeEnum PredefinedType { get { return predefinedType; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // PredefinedType is the last attribute, so only the outermost reader uses KommaParen for it.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string hstr)) {
        // A name that matches no member leaves the field at zero.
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
      // Attached data and the entity end are sent once, by the outermost call.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

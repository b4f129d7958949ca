/*
 * Reads, prints and transfers a cooling tower type that adds one predefined enum to
 * IfcEnergyConversionDeviceType. Each operation calls the base version first with the nesting
 * counter raised by one, then handles the enum. Closing steps, such as the list delimiter, the
 * debug parenthesis and TransferAttached with EntityEnd, run only when the counter is back at 0.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCoolingTowerType
  public class IfcCoolingTowerType : IfcEnergyConversionDeviceType
  {
    private Enums.IfcCoolingTowerTypeEnum predefinedType;
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCOOLINGTOWERTYPE";
    }

    // --------------------------------
    // PROPERTIES  
    public Enums.IfcCoolingTowerTypeEnum PredefinedType
    {
      get
      {
        return this.predefinedType;
      }
    }


    public override void ReadStep(Core.IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      // Entered directly, nesting is 0 here and the enum ends the list with KommaParen; a subclass
      // calling in has raised the counter to 1, so Komma is kept and its own attributes can
      // follow.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          Enum.TryParse(label, out this.predefinedType);
        }
      }
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        // A false result from EntityBegin ends the call before anything, including the base
        // attributes, is written.
        if (ts.EntityBegin(TypeString()) == false)
        {
          return;
        }
      }
      // base first
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (ts.IgnoreEnumsNotSet() == false || this.predefinedType != 0)
      {
        ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
      }

      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

    public IfcCoolingTowerType()
    {
    }
  } // CLASS
} // NAMESPACE

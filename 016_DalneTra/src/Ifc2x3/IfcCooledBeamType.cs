/*
 * Reads, prints and transfers a cooled beam type whose only own attribute is a predefined enum,
 * placed after the attributes of IfcEnergyConversionDeviceType. ReadStep, DoDebug and TransferData
 * each handle the base class first with the nesting counter raised. Only the call at nesting 0,
 * the most derived class, closes the STEP list, prints the final parenthesis, or begins and ends
 * the transferred entity.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCooledBeamType
  public class IfcCooledBeamType : IfcEnergyConversionDeviceType
  {
    private Enums.IfcCooledBeamTypeEnum predefinedType;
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
      return "IFCCOOLEDBEAMTYPE";
    }

    // --------------------------------
    // PROPERTIES  
    public Enums.IfcCooledBeamTypeEnum PredefinedType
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
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          // Enum.TryParse sets predefinedType to the enum's 0 value when the label names no
          // member.
          Enum.TryParse(label, out this.predefinedType);
        }
      }
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (ts.EntityBegin(TypeString()) == false)
        {
          return;
        }
      }
      // base first
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The attribute is skipped only when the transfer ignores unset enums and the value is 0;
      // for example a value of 0 with IgnoreEnumsNotSet true writes nothing.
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

    public IfcCooledBeamType()
    {
    }
  } // CLASS
} // NAMESPACE

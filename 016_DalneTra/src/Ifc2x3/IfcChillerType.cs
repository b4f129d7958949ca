using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcChillerType (IsA IfcEnergyConversionDeviceType)
  public class IfcChillerType : IfcEnergyConversionDeviceType
  {
    // ENTITY attributes:
    private Enums.IfcChillerTypeEnum    predefinedType;    // IfcChillerTypeEnum

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(this.predefinedType.ToString("G"),   ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCHILLERTYPE"; }


    // === Explicit attribute access methods. (Getters)

    // === IfcChillerTypeEnum :  IfcChillerTypeEnum
    public Enums.IfcChillerTypeEnum PredefinedType
    {
      get { return this.predefinedType; }
    }


    // === Explicit attribute access methods. (Getters)


    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // The device-type base reads with raised nesting, so PredefinedType is the closing
      // attribute.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)    // Last attribute of a complex entity
        del = RStepDelimiter.KommaParen;
      string  tmp;
      if(rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out tmp))
        Enum.TryParse(tmp, out this.predefinedType);
    }


    // Transfer this entity to the target data structure.
    public override  void  TransferData(IfcTransfer ts)
    {
      if(ts.nesting == 0)  // Must be toplevel entity
      {
        if(!ts.EntityBegin(TypeString()))  // Start entity Transfer
          return;
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // A zero enum value is treated as not set and is skipped when the target asks to ignore
      // unset enums.
      if(!ts.IgnoreEnumsNotSet() || this.predefinedType != 0)
        ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));

      if(ts.nesting == 0)
      {
        this.TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  } // class IfcChillerType
}

using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCoilType (IsA IfcEnergyConversionDeviceType)
  public class IfcCoilType : IfcEnergyConversionDeviceType
  {
    // ENTITY attributes:
    private Enums.IfcCoilTypeEnum       predefinedType;    // IfcCoilTypeEnum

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
    public override  string  TypeString()  { return "IFCCOILTYPE"; }


    // === Explicit attribute access methods. (Getters)

    // === IfcCoilTypeEnum :  IfcCoilTypeEnum
    public Enums.IfcCoilTypeEnum PredefinedType
    {
      get { return this.predefinedType; }
    }


    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // The device-type base reads with raised nesting, so PredefinedType closes the record.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)    // Last attribute of a complex entity
        del = RStepDelimiter.KommaParen;
      string  tmp;
      if(rs.reader.ReadNextEnum(RStepOccurrence.Required,  del, out tmp))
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
      // A zero value is skipped only when the target asks to ignore unset enums.
      if(!ts.IgnoreEnumsNotSet() || this.predefinedType != 0)
        ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));

      if(ts.nesting == 0)
      {
        // Attached data is transferred only at the top level, before the entity is closed.
        this.TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  } // class IfcCoilType
}

using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCenterLineProfileDef (IsA IfcArbitraryOpenProfileDef)
  public class IfcCenterLineProfileDef : IfcArbitraryOpenProfileDef
  {
    // ENTITY attributes:
    private IfcPositiveLengthMeasure  thickness;    // IfcPositiveLengthMeasure

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(thickness,  ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCENTERLINEPROFILEDEF"; }

    // === Explicit attribute access methods. (Getters)

    // === IfcPositiveLengthMeasure :  IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure Thickness
    {
      get { return this.thickness; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      // Raised nesting makes the open-profile base end on a comma, so Thickness is the closing
      // attribute.
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)    // Last delimiter if a complex entity
        del = RStepDelimiter.KommaParen;
      string  tmp;
      // If the read fails, thickness stays null even though the attribute is required.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out tmp))
        this.thickness = new IfcPositiveLengthMeasure(tmp);
    }

  } // class IfcCenterLineProfileDef
}

using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCircleHollowProfileDef (IsA IfcCircleProfileDef)
  public class IfcCircleHollowProfileDef : IfcCircleProfileDef
  {
    // ENTITY attributes:
    private IfcPositiveLengthMeasure  wallThickness;    // IfcPositiveLengthMeasure

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(wallThickness, ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCIRCLEHOLLOWPROFILEDEF"; }

    // === Explicit attribute access methods. (Getters)

    // === IfcPositiveLengthMeasure :  IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure WallThickness
    {
      get { return this.wallThickness; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      // The base reads Radius first; raised nesting makes it end on a comma so WallThickness can
      // follow.
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;

      if(rs.reader.nesting == 0)    // Last attribute of a complex entity
        del = RStepDelimiter.KommaParen;

      string  tmp;
      // WallThickness stays null if the attribute cannot be read.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out tmp))
        this.wallThickness = new IfcPositiveLengthMeasure(tmp);
    }

  } // class IfcCircleHollowProfileDef
}

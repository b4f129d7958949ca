using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCircle (IsA IfcConic)
  public class IfcCircle : IfcConic
  {
    // ENTITY attributes:
    private IfcPositiveLengthMeasure  radius;    // IfcPositiveLengthMeasure

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(radius, ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCIRCLE";}


    // === Explicit attribute access methods. (Getters)

    // === IfcPositiveLengthMeasure :  IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure Radius
    {
      get { return this.radius; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      // The conic base reads with raised nesting, so Radius closes the record.
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;

      if(rs.reader.nesting == 0)    // Last attribute of a complex entity
        del = RStepDelimiter.KommaParen;

      string  tmp;
      // Radius stays null if the attribute cannot be read.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out tmp))
        this.radius = new IfcPositiveLengthMeasure(tmp);
    }

  } // class IfcCircle
}

using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcChamferEdgeFeature (IsA IfcEdgeFeature)
  public class IfcChamferEdgeFeature : IfcEdgeFeature
  {
    // ENTITY attributes:
    private IfcPositiveLengthMeasure  width;    // OPTIONAL IfcPositiveLengthMeasure
    private IfcPositiveLengthMeasure  height;   // OPTIONAL IfcPositiveLengthMeasure

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(width,  ref ds.firstAttrib);
      IfcType.DebugType(height, ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCHAMFEREDGEFEATURE";}

    // === Explicit attribute access methods. (Getters)

    // === IfcPositiveLengthMeasure :  OPTIONAL IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure Width
    {
      get { return this.width; }
    }

    // === IfcPositiveLengthMeasure :  OPTIONAL IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure Height
    {
      get { return this.height; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // Raised nesting makes the edge-feature base stop on a comma before Width and Height.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;

      string  tmp;
      // Width is never last, so it always uses a comma delimiter.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tmp))
        this.width = new IfcPositiveLengthMeasure(tmp);

      if(rs.reader.nesting == 0)  // Last delimiter if a complex entity
        del = RStepDelimiter.KommaParen;
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tmp))
        this.height = new IfcPositiveLengthMeasure(tmp);
    }

    // Transfer this entity to the target data structure.
    public override  void  TransferData(IfcTransfer ts)
    {
      // Only the outermost entity opens and closes the transfer record; base classes add their
      // attributes into it.
      if(ts.nesting == 0)  // Must be toplevel entity
      {
        if(!ts.EntityBegin(TypeString()))  // Start entity Transfer
          return;
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Transfer follows the STEP attribute order, after the base attributes.
      IfcBase.TypeTransferData(ts, width, "Width");
      IfcBase.TypeTransferData(ts, height, "Height");

      if(ts.nesting == 0)
      {
        // Attached data is transferred once, at the top level, before the entity is closed.
        this.TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  } // class IfcChamferEdgeFeature
}

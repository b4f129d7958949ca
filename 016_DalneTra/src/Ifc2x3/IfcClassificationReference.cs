using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClassificationReference (IsA IfcExternalReference)
  public class IfcClassificationReference : IfcExternalReference
  {
    // ENTITY attributes:
    private IfcId   referencedSource;    // OPTIONAL IfcClassification

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(referencedSource,  ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCLASSIFICATIONREFERENCE"; }

    // === Explicit attribute access methods. (Getters)

    // === IfcId :  OPTIONAL IfcClassification
    public IfcId ReferencedSource
    {
      get { return this.referencedSource; }
    }

    public IfcClassification  GetReferencedSource()
    {
      // Yields null when ReferencedSource is absent or does not resolve to an IfcClassification.
      return this.referencedSource == null ? null : ifcDB.GetEntity(this.referencedSource.DbId) as IfcClassification;
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // The external-reference base reads with raised nesting, so ReferencedSource is the closing
      // attribute.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)    // Last attribute of a complex entity
        del = RStepDelimiter.KommaParen;
      // ReferencedSource is optional; if it is omitted, the field stays null.
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.referencedSource);
    }

  } // class IfcClassificationReference
}

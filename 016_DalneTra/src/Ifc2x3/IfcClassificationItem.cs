using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClassificationItem (IsA IfcEntity)
  public class IfcClassificationItem : IfcEntity
  {
    // ENTITY attributes:
    private IfcId             notation;   // IfcClassificationNotationFacet
    private IfcId             itemOf;     // OPTIONAL IfcClassification
    private IfcLabel          title;      // IfcLabel

    /// <summary>
    /// Prints Notation, ItemOf and Title after the base fields; the closing parenthesis is written
    /// only at the outermost level.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId (notation, ref ds.firstAttrib);
      DebugIfcId (itemOf,   ref ds.firstAttrib);
      IfcType.DebugType(title,      ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCLASSIFICATIONITEM"; }


    // === Explicit attribute access methods. (Getters)

    // === IfcId :  IfcClassificationNotationFacet
    public IfcId Notation
    {
      get { return this.notation; }
    }

    public IfcClassificationNotationFacet  GetNotation()
    {
      // Yields null if Notation does not resolve to an IfcClassificationNotationFacet.
      return this.notation == null ? null : ifcDB.GetEntity(this.notation.DbId) as IfcClassificationNotationFacet;
    }

    // === IfcId :  OPTIONAL IfcClassification
    public IfcId ItemOf
    {
      get { return this.itemOf; }
    }

    public IfcClassification  GetItemOf()
    {
      // ItemOf is optional, so null here is a normal result.
      return this.itemOf == null ? null : ifcDB.GetEntity(this.itemOf.DbId) as IfcClassification;
    }

    // === IfcLabel :  IfcLabel
    public IfcLabel Title
    {
      get { return this.title; }
    }

    // === Explicit attribute access methods. (Getters)

    public override  void  ReadStep(IfcReadStruct rs)
    {
      // No base attributes are read; Notation and ItemOf come first in STEP order.
      RStepDelimiter  del = RStepDelimiter.Komma;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.notation);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.itemOf);
      if(rs.reader.nesting == 0)   // Must be the last attribute of a complex entity
        del = RStepDelimiter.KommaParen;
      string  tmp;
      // Title stays null if the attribute cannot be read.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required,  del, out tmp))
        this.title = new IfcLabel(tmp);
    }

  } // class IfcClassificationItem
}

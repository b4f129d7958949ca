using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClassification (IsA IfcEntity)
  public class IfcClassification : IfcEntity
  {
    // ENTITY attributes:
    private IfcLabel   source;        // OPTIONAL IfcLabel
    private IfcLabel   edition;       // OPTIONAL IfcLabel
    private IfcId      editionDate;   // OPTIONAL IfcCalendarDate
    private IfcLabel   name;          // IfcLabel

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(source,   ref ds.firstAttrib);
      IfcType.DebugType(edition,  ref ds.firstAttrib);
      DebugIfcId(   editionDate, ref ds.firstAttrib);
      IfcType.DebugType(name,     ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCLASSIFICATION";}


    // === Explicit attribute access methods. (Getters)

    // === IfcLabel :  OPTIONAL IfcLabel
    public IfcLabel Source
    {
      get { return this.source; }
    }

    // === IfcLabel :  OPTIONAL IfcLabel
    public IfcLabel Edition
    {
      get { return this.edition; }
    }

    // === IfcId :  OPTIONAL IfcCalendarDate
    public IfcId EditionDate
    {
      get { return this.editionDate; }
    }

    public IfcCalendarDate  GetEditionDate()
    {
      // Yields null when EditionDate is absent or does not resolve to an IfcCalendarDate.
      return this.editionDate == null ? null : ifcDB.GetEntity(this.editionDate.DbId) as IfcCalendarDate;
    }

    // === IfcLabel :  IfcLabel
    public IfcLabel Name
    {
      get { return this.name; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // There is no base ReadStep call, because this entity has no inherited STEP attributes.
      RStepDelimiter  del = RStepDelimiter.Komma;
      string  tmp;
      // Source and Edition are read as required here, even though they are marked optional in the
      // field declarations.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required,  del, out tmp))
          this.source = new IfcLabel(tmp);
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required,  del, out tmp))
          this.edition = new IfcLabel(tmp);
      // EditionDate is a reference to an IfcCalendarDate, not an inline value.
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.editionDate);

      // Name is the final attribute, so only it can close the record.
      if(rs.reader.nesting == 0)    // Last attribute of a complex entity
        del = RStepDelimiter.KommaParen;
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required,  del, out tmp))
          this.name = new IfcLabel(tmp);
    }

  } // class IfcClassification
}

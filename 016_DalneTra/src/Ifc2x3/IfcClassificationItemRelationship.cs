using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClassificationItemRelationship (IsA IfcEntity)
  public class IfcClassificationItemRelationship : IfcEntity
  {
    // ENTITY attributes:
    private IfcId                         relatingItem;    // IfcClassificationItem
    private SetOf_IfcClassificationItem_1_n  relatedItems;   // SET 1..n OF IfcClassificationItem

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(   relatingItem, ref ds.firstAttrib);

      // The separator flag for list elements is kept separate from the attribute-level flag, so
      // the first element gets no leading comma.
      bool    tmp = true;
      if(DebugListOpen(this.RelatedItems, ref ds.firstAttrib))
      {
        foreach(IfcId irce in this.RelatedItems)
          DebugIfcId(   irce, ref tmp);
        // Closes the list's own parenthesis; the entity's closing parenthesis follows only at the
        // top level.
        Console.Write(')');
      }
      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCLASSIFICATIONITEMRELATIONSHIP";}


    // === Explicit attribute access methods. (Getters)

    // === IfcId :  IfcClassificationItem
    public IfcId RelatingItem
    {
      get { return this.relatingItem; }
    }

    public IfcClassificationItem  GetRelatingItem()
    {
      return this.relatingItem == null ? null : ifcDB.GetEntity(this.relatingItem.DbId) as IfcClassificationItem;
    }

    // === SetOf_IfcClassificationItem_1_n :  SET 1..n OF IfcClassificationItem
    public SetOf_IfcClassificationItem_1_n RelatedItems
    {
      get { return this.relatedItems; }
    }

    // === Explicit attribute access methods. (Getters)


    public override  void  ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter  del = RStepDelimiter.Komma;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required,    del, ref this.relatingItem);
      // RelatedItems is the final attribute, so the delimiter after the list may close the record.
      if(rs.reader.nesting == 0)   // The last attribute of a complex entity.
        del = RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        // The set is created only when a list opens; if it is absent, RelatedItems stays null.
        this.relatedItems = new SetOf_IfcClassificationItem_1_n();
        bool    bEnd = false;
        while(!bEnd)
        {
          IfcId   tmp;
          // Each element ends with a comma or with the list's closing parenthesis; bEnd is set on
          // the closing one.
          if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmp, ref bEnd))
            this.relatedItems.Add(tmp);
        }
        // Consumes the delimiter after the list, which is a comma or a closing parenthesis
        // depending on nesting.
        rs.reader.ReadListEnd(del);
      }
    }

  } // class IfcClassificationItemRelationship
}

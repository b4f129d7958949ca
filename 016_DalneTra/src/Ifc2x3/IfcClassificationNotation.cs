using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClassificationNotation (IsA IfcEntity)
  public class IfcClassificationNotation : IfcEntity
  {
    // ENTITY attributes:
    private SetOf_IfcClassificationNotationFacet_1_n  notationFacets;    // SET 1..n OF IfcClassificationNotationFacet

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // The flag marks the first list element, so no comma is written before it.
      bool    tmp = true;
      if(DebugListOpen(this.NotationFacets, ref ds.firstAttrib))
      {
        foreach(IfcId irce in this.NotationFacets)
          DebugIfcId(   irce, ref tmp);
        Console.Write(')');
      }
      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCLASSIFICATIONNOTATION"; }

    // === Explicit attribute access methods. (Getters)

    // === SetOf_IfcClassificationNotationFacet_1_n : SET 1..n OF IfcClassificationNotationFacet
    public SetOf_IfcClassificationNotationFacet_1_n  NotationFacets
    {
      get { return this.notationFacets; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // NotationFacets is the only attribute, so the delimiter after the list may close the
      // record.
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)   // The last attribute of a complex entity.
        del = RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        // If no list is present, NotationFacets stays null instead of becoming an empty set.
        this.notationFacets = new SetOf_IfcClassificationNotationFacet_1_n();
        bool bEnd = false;
        while(!bEnd)
        {
          IfcId    tmp;
          // Elements are added in file order, and reading stops when the list's closing
          // parenthesis sets bEnd.
          if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmp, ref bEnd))
            this.notationFacets.Add(tmp);
        }
        // Consumes the delimiter after the list.
        rs.reader.ReadListEnd(del);
      }
    }

  } // class IfcClassificationNotation
}

using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClassificationNotation : IfcEntity
  {
    private SetOf_IfcClassificationNotationFacet_1_n notationFacets;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool firstSet = true;
      if (DebugListOpen(NotationFacets, ref ds.firstAttrib))
      {
        foreach (IfcId item in NotationFacets)
        {
          DebugIfcId(item, ref firstSet);
        }
        System.Console.Write(")");
      }
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLASSIFICATIONNOTATION";
    }

    /// <summary>
    /// Each classification notation facet specifies a different dimension hat exists between notation facets. A notation facet may be used explicitly within classification notation of a classification reference or implicitly through the notation facet's hierarchical position within the structure of a classification referenced through that classification reference. Facets may be applied independently of the logical structure of the notation, e.g., lowercase notation facet.
    /// </summary>
    public SetOf_IfcClassificationNotationFacet_1_n NotationFacets { get { return notationFacets; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      var deli = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, deli))
      {
        notationFacets = new SetOf_IfcClassificationNotationFacet_1_n();
        bool lastItem = false;
        while (!lastItem)
        {
          IfcId valueObj;
          if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out valueObj, ref lastItem))
          {
            notationFacets.Add(valueObj);
          }
        }
        rs.reader.ReadListEnd(deli);
      }
    }
  } // class
} // namespace

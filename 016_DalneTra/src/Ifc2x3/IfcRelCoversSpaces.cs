/*
 * Records a space id and the covering ids attached to it, read from a STEP record after the base
 * attributes. They are read in the same order DoDebug prints them: the space id, then the covering
 * list. GetRelatedSpace resolves the space id through ifcDB into an IfcSpace.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelCoversSpaces : IfcRelConnects
  {
    IfcId relatedSpace;
    SetOf_IfcCovering_1_n relatedCoverings;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatedSpace, ref ds.firstAttrib);
      bool firstItem = true;
      if (DebugListOpen(RelatedCoverings, ref ds.firstAttrib))
      {
        foreach (IfcId id in RelatedCoverings)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELCOVERSSPACES";
    }

    public IfcId RelatedSpace
    {
      get
      {
        return relatedSpace;
      }
    }

    /// <summary>
    /// Gives null if no space id was read, or if the entity for its DbId is not an IfcSpace.
    /// </summary>
    public IfcSpace GetRelatedSpace()
    {
      if (relatedSpace != null)
        return (ifcDB.GetEntity(relatedSpace.DbId) as IfcSpace);
      return null;
    }

    public SetOf_IfcCovering_1_n RelatedCoverings
    {
      get
      {
        return relatedCoverings;
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedSpace);
      // Only at nesting 0 is the covering list the record's final attribute, so only then may its
      // end be followed by the closing paren.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        relatedCoverings = new SetOf_IfcCovering_1_n();
        bool last = false;
        while (!last)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref last))
            RelatedCoverings.Add(value);
        }
        rs.reader.ReadListEnd(delim);
      }
    }

  }
}

/*
 * Records a building element id and the covering ids attached to it, read from a STEP record after
 * the base attributes. The element id comes first and the covering list last, so the list is what
 * may end the record. DoDebug prints the two in that same order, and GetRelatingBuildingElement
 * resolves the id through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelCoversBldgElements : IfcRelConnects
  {
    IfcId relatingBuildingElement;
    SetOf_IfcCovering_1_n relatedCoverings;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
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
      return "IFCRELCOVERSBLDGELEMENTS";
    }

    public IfcId RelatingBuildingElement
    {
      get
      {
        return relatingBuildingElement;
      }
    }

    public IfcElement GetRelatingBuildingElement()
    {
      if (relatingBuildingElement != null)
        return (ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement);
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
      // The element id is never the record's last attribute here, so it is always read with the
      // plain comma delimiter.
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingBuildingElement);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // Items are read until ReadIfcId sets last, and an item that reads nothing is skipped rather
      // than added. The list is created only when ReadListBegin succeeds; otherwise
      // relatedCoverings stays null.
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

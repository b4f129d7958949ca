/*
 * Pairs an opening element id with the building element id that fills it, both read after the base
 * attributes. ReadStep stores the ids. Prepare later registers the filling on the opening entity
 * through ifcDB, so every referenced record must be loaded first. The Get methods resolve each id
 * with an as cast.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelFillsElement : IfcRelConnects
  {
    IfcId relatingOpeningElement;
    IfcId relatedBuildingElement;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingOpeningElement, ref ds.firstAttrib);
      DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELFILLSELEMENT";
    }

    public IfcId RelatingOpeningElement
    {
      get
      {
        return relatingOpeningElement;
      }
    }

    public IfcOpeningElement GetRelatingOpeningElement()
    {
      if (relatingOpeningElement != null)
        return (ifcDB.GetEntity(relatingOpeningElement.DbId) as IfcOpeningElement);
      return null;
    }


    public IfcId RelatedBuildingElement
    {
      get
      {
        return relatedBuildingElement;
      }
    }

    public IfcElement GetRelatedBuildingElement()
    {
      if (relatedBuildingElement != null)
        return (ifcDB.GetEntity(relatedBuildingElement.DbId) as IfcElement);
      return null;
    }

    /// <summary>
    /// Runs only when an opening id was read, and adds the stored filling id to that opening
    /// entity's attached fillings.
    /// </summary>
    public override void Prepare(IfcPrepareStruct ps)
    {
      if (relatingOpeningElement != null)
      {
        ifcDB.GetEntity(relatingOpeningElement.DbId).AddToAttachedFillings(relatedBuildingElement);
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // The opening id comes first and never ends the record, so it always uses the comma
      // delimiter.
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingOpeningElement);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedBuildingElement);
    }

  }
}

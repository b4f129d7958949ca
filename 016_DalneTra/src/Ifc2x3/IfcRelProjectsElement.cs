/*
 * Pairs an element id with the feature element id projecting from it, both required and read after
 * the base attributes. GetRelatingElement and GetRelatedFeatureElement resolve the ids through
 * ifcDB. Each returns null for a missing id or for an entity of another type.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelProjectsElement : IfcRelConnects
  {
    IfcId relatingElement;
    IfcId relatedFeatureElement;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingElement, ref ds.firstAttrib);
      DebugIfcId(relatedFeatureElement, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELPROJECTSELEMENT";
    }


    public IfcId RelatingElement
    {
      get
      {
        return relatingElement;
      }
    }

    public IfcElement GetRelatingElement()
    {
      if (relatingElement != null)
        return (ifcDB.GetEntity(relatingElement.DbId) as IfcElement);
      return null;
    }


    public IfcId RelatedFeatureElement
    {
      get
      {
        return relatedFeatureElement;
      }
    }

    /// <summary>
    /// The cast is to IfcFeatureElementAddition, so a feature element of any other type comes back
    /// as null.
    /// </summary>
    public IfcFeatureElementAddition GetRelatedFeatureElement()
    {
      if (relatedFeatureElement != null)
        return (ifcDB.GetEntity(relatedFeatureElement.DbId) as IfcFeatureElementAddition);
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // The element id always comes first and uses the comma. The feature id follows it and ends
      // the record at nesting 0.
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingElement);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedFeatureElement);
    }

  }
}

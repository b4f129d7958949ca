/*
 * Describes interaction requirements between two space program ids, with an optional daily count,
 * an optional importance rating and an optional location id, all read after the base attributes.
 * ReadStep and DoDebug handle the five attributes in the same order. The three Get methods turn
 * the stored ids into entities through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelInteractionRequirements : IfcRelConnects
  {
    IfcCountMeasure dailyInteraction;
    IfcNormalisedRatioMeasure importanceRating;
    IfcId locationOfInteraction;
    IfcId relatedSpaceProgram;
    IfcId relatingSpaceProgram;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(dailyInteraction, ref ds.firstAttrib);
      IfcType.DebugType(importanceRating, ref ds.firstAttrib);
      DebugIfcId(locationOfInteraction, ref ds.firstAttrib);
      DebugIfcId(relatedSpaceProgram, ref ds.firstAttrib);
      DebugIfcId(relatingSpaceProgram, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELINTERACTIONREQUIREMENTS";
    }

    public IfcCountMeasure DailyInteraction
    {
      get
      {
        return dailyInteraction;
      }
    }

    public IfcNormalisedRatioMeasure ImportanceRating
    {
      get
      {
        return importanceRating;
      }
    }

    public IfcId LocationOfInteraction
    {
      get
      {
        return locationOfInteraction;
      }
    }

    /// <summary>
    /// The location is optional, so a null result is expected when the record omits it. Null also
    /// comes back when the entity found is not an IfcSpatialStructureElement.
    /// </summary>
    public IfcSpatialStructureElement GetLocationOfInteraction()
    {
      if (locationOfInteraction != null)
        return (ifcDB.GetEntity(locationOfInteraction.DbId) as IfcSpatialStructureElement);
      return null;
    }

    public IfcId RelatedSpaceProgram
    {
      get
      {
        return relatedSpaceProgram;
      }
    }

    public IfcSpaceProgram GetRelatedSpaceProgram()
    {
      if (relatedSpaceProgram != null)
        return (ifcDB.GetEntity(relatedSpaceProgram.DbId) as IfcSpaceProgram);
      return null;
    }

    public IfcId RelatingSpaceProgram
    {
      get
      {
        return relatingSpaceProgram;
      }
    }

    public IfcSpaceProgram GetRelatingSpaceProgram()
    {
      if (relatingSpaceProgram != null)
        return (ifcDB.GetEntity(relatingSpaceProgram.DbId) as IfcSpaceProgram);
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // The two measure fields are assigned only when ReadNextAttrib reports content, so an
      // omitted optional value leaves its field unset.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string strContent))
        dailyInteraction = new IfcCountMeasure(strContent);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out strContent))
        importanceRating = new IfcNormalisedRatioMeasure(strContent);
      // The location is optional, while both space program ids are required. All of them use the
      // comma delimiter except the last one.
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref locationOfInteraction);
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedSpaceProgram);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // relatingSpaceProgram is the final attribute, so at nesting 0 it may be followed by the
      // record's closing paren.
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingSpaceProgram);
    }

  }
}

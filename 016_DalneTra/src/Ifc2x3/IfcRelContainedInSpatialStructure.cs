/*
 * Stores which product ids are contained in one spatial structure, read from a STEP record after
 * the base attributes: first a required id list, then the required structure id.
 * GetRelatingStructure turns the stored id into an entity through ifcDB, so its result is
 * meaningful only after the referenced records are loaded.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelContainedInSpatialStructure : IfcRelConnects
  {
    SetOf_IfcProduct_1_n relatedElements;
    IfcId relatingStructure;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool firstItem = true;
      if (DebugListOpen(RelatedElements, ref ds.firstAttrib))
      {
        foreach (IfcId id in RelatedElements)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      DebugIfcId(relatingStructure, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELCONTAINEDINSPATIALSTRUCTURE";
    }


    public SetOf_IfcProduct_1_n RelatedElements
    {
      get
      {
        return relatedElements;
      }
    }

    public IfcId RelatingStructure
    {
      get
      {
        return relatingStructure;
      }
    }

    /// <summary>
    /// Returns null when no id was read, or when the entity found is not an
    /// IfcSpatialStructureElement, because the cast uses as.
    /// </summary>
    public IfcSpatialStructureElement GetRelatingStructure()
    {
      if (relatingStructure != null)
        return (ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialStructureElement);
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting makes the base read all its attributes with a plain comma delimiter.
      // Lowering it again lets this class tell whether it owns the record's closing paren.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        relatedElements = new SetOf_IfcProduct_1_n();
        bool last = false;
        while (!last)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref last))
            RelatedElements.Add(value);
        }
        rs.reader.ReadListEnd(delim);
      }

      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingStructure);
    }

  }
}

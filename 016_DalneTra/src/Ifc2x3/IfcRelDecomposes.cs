/*
 * Base for decomposition relationships: one relating object id followed by a list of related
 * object ids, read after the base attributes. Subclasses call ReadStep and DoDebug through base
 * and rely on the nesting counter to decide which class ends the record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelDecomposes : IfcRelationship
  {
    IfcId relatingObject;
    SetOf_IfcObjectDefinition_1_n relatedObjects;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingObject, ref ds.firstAttrib);
      bool firstItem = true;
      if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
      {
        foreach (IfcId id in RelatedObjects)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      // When this class is the outermost one printed, it writes " ... " instead of a closing
      // paren. Subclasses raise nesting first, so their own code prints the closing paren instead.
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCRELDECOMPOSES";
    }

    public IfcId RelatingObject
    {
      get
      {
        return relatingObject;
      }
    }

    /// <summary>
    /// Uses the as cast, so an entity of another type comes back as null rather than throwing.
    /// </summary>
    public IfcObjectDefinition GetRelatingObject()
    {
      if (relatingObject != null)
        return (ifcDB.GetEntity(relatingObject.DbId) as IfcObjectDefinition);
      return null;
    }

    public SetOf_IfcObjectDefinition_1_n RelatedObjects
    {
      get
      {
        return relatedObjects;
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingObject);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        relatedObjects = new SetOf_IfcObjectDefinition_1_n();
        bool last = false;
        while (!last)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref last))
            RelatedObjects.Add(value);
        }
        rs.reader.ReadListEnd(delim);
      }
    }

  }
}

/*
 * Base for definition relationships that hold only a list of related object ids, read after the
 * base attributes. Subclasses for property and type definitions read their own attribute after
 * this list.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelDefines : IfcRelationship
  {
    SetOf_IfcObject_1_n relatedObjects;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool firstItem = true;
      if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
      {
        foreach (IfcId id in RelatedObjects)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCRELDEFINES";
    }

    public SetOf_IfcObject_1_n RelatedObjects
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
      // The list is this class's only attribute, so the delimiter is chosen before it is read. At
      // nesting 0 the list closes the record; otherwise a comma follows for the subclass
      // attribute.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        relatedObjects = new SetOf_IfcObject_1_n();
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

/*
 * Links a type object id to the related objects list inherited from the base, reading that id as
 * the record's final attribute when at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelDefinesByType : IfcRelDefines
  {
    IfcId relatingType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingType, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELDEFINESBYTYPE";
    }


    public IfcId RelatingType
    {
      get
      {
        return relatingType;
      }
    }

    /// <summary>
    /// Null when no id was read, or when the entity found by DbId is not an IfcTypeObject.
    /// </summary>
    public IfcTypeObject GetRelatingType()
    {
      if (relatingType != null)
        return (ifcDB.GetEntity(relatingType.DbId) as IfcTypeObject);
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // No subclass reads after this id, so at nesting 0 it ends the record.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingType);
    }

  }
}

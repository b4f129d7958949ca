/*
 * Links a property set definition id to the related objects list inherited from the base. ReadStep
 * fills both. Prepare then adds the definition id to each related entity's attached property sets,
 * so it must run after all records are read and registered in ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelDefinesByProperties : IfcRelDefines
  {
    IfcId relatingPropertyDefinition;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingPropertyDefinition, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELDEFINESBYPROPERTIES";
    }

    public IfcId RelatingPropertyDefinition
    {
      get
      {
        return relatingPropertyDefinition;
      }
    }

    public IfcPropertySetDefinition GetRelatingPropertyDefinition()
    {
      if (relatingPropertyDefinition != null)
        return (ifcDB.GetEntity(relatingPropertyDefinition.DbId) as IfcPropertySetDefinition);
      return null;
    }

    /// <summary>
    /// Does nothing when the list or the definition id was not read. With two related objects, the
    /// same definition id is added to each of the two entities.
    /// </summary>
    public override void Prepare(IfcPrepareStruct ps)
    {
      if (RelatedObjects != null && relatingPropertyDefinition != null)
      {
        foreach (IfcId relObjId in RelatedObjects)
        {
          ifcDB.GetEntity(relObjId.DbId).AddToAttachedPropertySetDefinitions(relatingPropertyDefinition);
        }
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingPropertyDefinition);
    }

  }
}

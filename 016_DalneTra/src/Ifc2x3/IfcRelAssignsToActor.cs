/*
 * Adds a required actor reference and an optional role reference to the assignment relation, read
 * in that order after the base attributes. Both are kept as IfcId values, and their getters
 * resolve them through the entity database. A getter returns null when its reference is unset or
 * points to an entity of another type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssignsToActor : IfcRelAssigns
{
  private IfcId relatingActor;
  private IfcId actingRole;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingActor, ref ds.firstAttrib);
    DebugIfcId(actingRole, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTOACTOR";

  public IfcId RelatingActor => relatingActor;

  public IfcActor? GetRelatingActor() =>
    relatingActor != null ? ifcDB.GetEntity(relatingActor.DbId) as IfcActor : null;

  public IfcId ActingRole => actingRole;

  public IfcActorRole? GetActingRole() =>
    actingRole != null ? ifcDB.GetEntity(actingRole.DbId) as IfcActorRole : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingActor);

    if (rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;
    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, dx, ref actingRole);
  }
}

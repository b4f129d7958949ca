/*
 * Adds one required resource reference after the inherited assignment attributes. As the final
 * attribute, it takes the closing-parenthesis delimiter when no subclass is reading.
 * GetRelatingResource resolves the stored IfcId through the entity database and yields null when
 * it is unset or not a resource.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssignsToResource : IfcRelAssigns
{
  private IfcId relatingResource;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingResource, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTORESOURCE";

  public IfcId RelatingResource => relatingResource;

  public IfcResource? GetRelatingResource() =>
    relatingResource != null ? ifcDB.GetEntity(relatingResource.DbId) as IfcResource : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;

    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingResource);
  }
}

/*
 * Adds one required group reference after the inherited assignment attributes. As the record's
 * last attribute, it takes the closing-parenthesis delimiter at the outermost level.
 * GetRelatingGroup resolves the stored IfcId through the entity database and gives null when it is
 * unset or not a group.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcRelAssignsToGroup : IfcRelAssigns
{
  private IfcId relatingGroup;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingGroup, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTOGROUP";

  public IfcId RelatingGroup => relatingGroup;

  public IfcGroup? GetRelatingGroup() =>
    relatingGroup != null ? ifcDB.GetEntity(relatingGroup.DbId) as IfcGroup : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;

    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingGroup);
  }
}

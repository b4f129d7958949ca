/*
 * Adds one required reference to a control entity after the inherited assignment attributes. As
 * the last attribute, it takes the closing-parenthesis delimiter unless a subclass such as
 * IfcRelAssignsTasks is reading. GetRelatingControl resolves it through the entity database and
 * gives null when it is unset or of another type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssignsToControl : IfcRelAssigns
{
  private IfcId relatingControl;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingControl, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTOCONTROL";

  public IfcId RelatingControl => relatingControl;

  public IfcControl? GetRelatingControl() =>
    relatingControl != null ? ifcDB.GetEntity(relatingControl.DbId) as IfcControl : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;

    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingControl);
  }
}

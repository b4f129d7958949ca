/*
 * Adds one required approval reference after the inherited association attributes. As the last
 * attribute, it takes the closing-parenthesis delimiter at the outermost level.
 * GetRelatingApproval resolves the stored IfcId through the entity database and gives null when it
 * is unset or not an approval.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssociatesApproval : IfcRelAssociates
{
  private IfcId relatingApproval;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingApproval, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSOCIATESAPPROVAL";

  public IfcId RelatingApproval => relatingApproval;

  public IfcApproval? GetRelatingApproval() =>
    relatingApproval != null ? ifcDB.GetEntity(relatingApproval.DbId) as IfcApproval : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;
    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingApproval);
  }
}

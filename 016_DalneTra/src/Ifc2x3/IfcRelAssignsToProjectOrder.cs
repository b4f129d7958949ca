/*
 * Adds no attributes to the control assignment. ReadStep calls the base without raising nesting,
 * so the base reads the closing parenthesis, and DoDebug only ends the printed line.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3;
public class IfcRelAssignsToProjectOrder : IfcRelAssignsToControl
{
  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTOPROJECTORDER";

  public override void ReadStep(IfcReadStruct rs)
  {
    base.ReadStep(rs);
  }
}

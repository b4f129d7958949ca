/*
 * Adds no attributes. ReadStep calls the base without raising nesting, so the base reads the
 * record's closing parenthesis, and DoDebug only closes the printed record.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAggregates : IfcRelDecomposes
{
  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELAGGREGATES";

  public override void ReadStep(IfcReadStruct rs)
  {
    base.ReadStep(rs);
  }
}

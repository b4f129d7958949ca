/*
 * Adds the optional steel grade to the inherited component attributes for reading, debug printing
 * and transfer. TransferData returns at once at nesting zero, so it writes the grade only when a
 * subclass such as IfcReinforcingBar calls it as a base, and that subclass opens and ends the
 * entity.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcReinforcingElement : IfcBuildingElementComponent
{
  private IfcLabel? steelGrade;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    
    IfcType.DebugType(steelGrade, ref ds.firstAttrib);
    if(ds.nesting == 0) Console.WriteLine(" ... ");
  }

  public override string TypeString() => "IFCREINFORCINGELEMENT";

  public IfcLabel? SteelGrade => steelGrade;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) 
      dx = RStepDelimiter.KommaParen;

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dx, out var s)) steelGrade = new IfcLabel(s);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if(ts.nesting == 0) return;

    base.TransferData(ts);
    IfcBase.TypeTransferData(ts, steelGrade, nameof(SteelGrade));
  }
}

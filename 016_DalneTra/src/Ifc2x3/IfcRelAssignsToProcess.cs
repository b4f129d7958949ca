/*
 * Adds a required process reference and an optional quantity reference to the assignment relation.
 * Only the second takes the closing-parenthesis delimiter, because it ends the record when no
 * subclass is reading. Each getter resolves its IfcId through the entity database and returns null
 * if the reference is unset or the entity found is not of the expected type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcRelAssignsToProcess : IfcRelAssigns
{
  private IfcId relatingProcess;
  private IfcId quantityInProcess;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingProcess, ref ds.firstAttrib);
    DebugIfcId(quantityInProcess, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTOPROCESS";

  public IfcId RelatingProcess => relatingProcess;

  public IfcProcess? GetRelatingProcess() =>
    relatingProcess != null ? ifcDB.GetEntity(relatingProcess.DbId) as IfcProcess : null;

  public IfcId QuantityInProcess => quantityInProcess;

  public IfcMeasureWithUnit? GetQuantityInProcess() =>
    quantityInProcess != null ? ifcDB.GetEntity(quantityInProcess.DbId) as IfcMeasureWithUnit : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingProcess);

    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;
    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, dx, ref quantityInProcess);
  }
}

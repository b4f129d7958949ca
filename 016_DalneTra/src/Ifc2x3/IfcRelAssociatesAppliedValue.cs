/*
 * Adds one required applied-value reference after the inherited association attributes, read with
 * the closing-parenthesis delimiter when no subclass is reading. GetRelatingAppliedValue resolves
 * the stored IfcId through the entity database and returns null when the reference is unset or the
 * entity found is not an applied value.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcRelAssociatesAppliedValue : IfcRelAssociates
{
  private IfcId relatingAppliedValue;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingAppliedValue, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSOCIATESAPPLIEDVALUE";

  public IfcId RelatingAppliedValue => relatingAppliedValue;

  public IfcAppliedValue? GetRelatingAppliedValue() =>
    relatingAppliedValue != null ? ifcDB.GetEntity(relatingAppliedValue.DbId) as IfcAppliedValue : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;

    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingAppliedValue);
  }
}

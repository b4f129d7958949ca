/*
 * Adds an optional reference to a schedule time control on top of the control assignment. The
 * reference is kept as an IfcId and resolved on demand: GetTimeForTask looks up its DbId in the
 * entity database. It returns null when the reference is absent or when the entity it finds is of
 * another type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcRelAssignsTasks : IfcRelAssignsToControl
{
  private IfcId timeForTask;

  /// <inheritdoc />
  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(timeForTask, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  /// <inheritdoc />
  public override string TypeString() => "IFCRELASSIGNSTASKS";

  public IfcId TimeForTask => timeForTask;

  public IfcScheduleTimeControl? GetTimeForTask() =>
    timeForTask != null ? ifcDB.GetEntity(timeForTask.DbId) as IfcScheduleTimeControl : null;

  /// <inheritdoc />
  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;

    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, dx, ref timeForTask);
  }
}

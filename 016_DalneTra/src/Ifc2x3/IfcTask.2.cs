/*
 * Adds a task id, status, work method, milestone flag and priority to a process, and moves them
 * through three paths: STEP reading, console dump, and transfer to an IfcTransfer target. Each
 * path handles the base attributes first and then these five in the same order. A nesting counter
 * ensures that only the outermost call closes the record or the entity.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTask : IfcProcess {
    private IfcIdentifier taskId;
    private IfcLabel status;
    private IfcLabel workMethod;
    private IfcBoolean isMilestone;
    private IfcInteger priority;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(taskId, ref ds.firstAttrib);
      Core.IfcType.DebugType(status, ref ds.firstAttrib);
      Core.IfcType.DebugType(workMethod, ref ds.firstAttrib);
      Core.IfcType.DebugType(isMilestone, ref ds.firstAttrib);
      Core.IfcType.DebugType(priority, ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTASK";
    }

    public IfcIdentifier TaskId { get { return taskId; } }
    public IfcLabel Status { get { return status; } }
    public IfcLabel WorkMethod { get { return workMethod; } }
    public IfcBoolean IsMilestone { get { return isMilestone; } }
    public IfcInteger Priority { get { return priority; } }

    /// <summary>
    /// taskId and isMilestone are required and the others are optional. An attribute the reader
    /// does not return leaves its field unassigned.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      string str;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        taskId = new IfcIdentifier(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        status = new IfcLabel(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        workMethod = new IfcLabel(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        isMilestone = new IfcBoolean(str);
      }
      // priority is the last attribute, so at nesting 0 it is read with the delimiter that also
      // ends the record.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        priority = new IfcInteger(str);
      }
    }

    /// <summary>
    /// At nesting 0 this call opens the entity and stops if EntityBegin refuses it; nested calls
    /// from derived classes skip that step.
    /// </summary>
    public override void TransferData(Core.IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      // The base sees a nonzero nesting, so it neither opens nor closes the entity and only adds
      // its attributes.
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      TypeTransferData(ts, taskId, "TaskId");
      TypeTransferData(ts, status, "Status");
      TypeTransferData(ts, workMethod, "WorkMethod");
      TypeTransferData(ts, isMilestone, "IsMilestone");
      TypeTransferData(ts, priority, "Priority");
      // Only the outermost call adds attached data and closes the entity, once the attributes from
      // every level are in.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}

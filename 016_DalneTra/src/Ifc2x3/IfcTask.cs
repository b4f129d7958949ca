/*
 * Adds five task attributes to a process: an identifier, a status, a work method, a milestone flag
 * and a priority. ReadStep fills them by position after the IfcProcess attributes, DoDebug prints
 * them in the same order, and TransferData gives each to the target under its attribute name. All
 * three methods raise nesting around the base call, so the entity is opened and closed only by the
 * outermost call.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcTask : IfcProcess
  {
    /// <summary>
    /// taskId and isMilestone are required in the record; status, workMethod and priority are
    /// optional and stay unassigned when absent.
    /// </summary>
    private IfcIdentifier taskId;
    private IfcLabel status;
    private IfcLabel workMethod;
    private IfcBoolean isMilestone;
    private IfcInteger priority;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(taskId, ref ds.firstAttrib);
      DebugType(status, ref ds.firstAttrib);
      DebugType(workMethod, ref ds.firstAttrib);
      DebugType(isMilestone, ref ds.firstAttrib);
      DebugType(priority, ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCTASK";
    }


    public IfcIdentifier TaskId  { get { return taskId; } }

    public IfcLabel Status  { get { return status; } }

    public IfcLabel WorkMethod  { get { return workMethod; } }

    public IfcBoolean IsMilestone  { get { return isMilestone; } }

    public IfcInteger Priority  { get { return priority; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out string stmp)) {
        taskId=new IfcIdentifier(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        status=new IfcLabel(stmp);
      }
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        workMethod=new IfcLabel(stmp);
      }
      // isMilestone follows two optional labels. Reading is positional, so an omitted label still
      // takes its place in the record, and this read expects the fifth own value to be the flag.
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out stmp)) {
        isMilestone=new IfcBoolean(stmp);
      }
      // priority is the last attribute: at nesting 0 the entity's closing parenthesis follows it,
      // while a calling subclass expects a comma.
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        priority=new IfcInteger(stmp);
      }
    }


    public override void TransferData(DalneTra.Core.IfcTransfer ts)  {
      if (ts.nesting==0)
        if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

        // The names given here are the attribute names the target receives, in the same order as
        // ReadStep and DoDebug.
        IfcBase.TypeTransferData(ts, taskId, "TaskId");
        IfcBase.TypeTransferData(ts, status, "Status");
        IfcBase.TypeTransferData(ts, workMethod, "WorkMethod");
        IfcBase.TypeTransferData(ts, isMilestone, "IsMilestone");
        IfcBase.TypeTransferData(ts, priority, "Priority");

      if (ts.nesting==0) {
        // Attached data is added once per entity, just before it ends, after all inherited and own
        // attributes.
        TransferAttached(ts);  ts.EntityEnd();
      }
    }

  }
}

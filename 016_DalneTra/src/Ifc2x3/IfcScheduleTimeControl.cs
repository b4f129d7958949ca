/*
 * Holds eighteen scheduling attributes of a time control entity and moves them between three
 * forms. ReadStep parses them from a STEP record, DoDebug prints them, and TransferData hands them
 * to an IfcTransfer target. Each method first lets the base class handle its own attributes, then
 * handles this class's attributes in one fixed order, which is the order they sit in the record. A
 * nesting counter on the reader, debug struct or transfer object tells each level whether it is
 * the outermost call. Only the outermost level closes the record or entity.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// <b><i>IfcScheduleTimeControl</i></b> is used to control the scheduling of a process, specifying schedules, actual execution dates and times, and any deviations.
/// It can be used to track the scheduling of <see cref="IfcMaintenanceWorkPlan">IfcMaintenanceWorkPlans</see>, <see cref="IfcConstructionProduct">ConstructionProducts</see>, for construction by <see cref="IfcTaskType">tasks</see> and <see cref="IfcConstructionResource">resources</see>, and for monitoring during a <see cref="IfcProcess">Process</see>.
/// </para>
/// <para>
/// New for IFC2x2 Addendum 1
/// </para>
/// </summary>
public class IfcScheduleTimeControl : IfcControl
{
    //  invariant: actualStart >= earlyStart;  earlyStart <= lateStart;  earlyFinish >= earlyStart;  lateFinish >= earlyStart
    //             actualFinish > actualStart;  lateFinish >= earlyFinish

    private IfcDateTimeSelect actualStart;

    private IfcDateTimeSelect earlyStart;

    private IfcDateTimeSelect lateStart;

    private IfcDateTimeSelect scheduleStart;

    private IfcDateTimeSelect actualFinish;

    private IfcDateTimeSelect earlyFinish;

    private IfcDateTimeSelect lateFinish;

    private IfcDateTimeSelect scheduleFinish;

    private IfcTimeMeasure scheduleDuration;

    private IfcTimeMeasure actualDuration;

    private IfcTimeMeasure remainingTime;

    private IfcTimeMeasure freeFloat;

    private IfcTimeMeasure totalFloat;

    private IfcBoolean isCritical;

    private IfcDateTimeSelect statusTime;

    private IfcTimeMeasure startFloat;  // since IFC2x2 Addendum 1 Change 1

    private IfcTimeMeasure finishFloat;

    private IfcPositiveRatioMeasure completion;

    /// <summary>
    /// Prints base attributes first, then the nine date-time selects and the measure, boolean and
    /// ratio values in record order. ds.firstAttrib is passed by reference through every printer so
    /// each one can tell whether it writes the first attribute.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
        // Raising nesting around the base call makes the base see a value above zero, so it does
        // not print the closing parenthesis; only the outermost level closes the line.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugSelect(actualStart, ref ds.firstAttrib);
        DebugSelect(earlyStart, ref ds.firstAttrib);
        DebugSelect(lateStart, ref ds.firstAttrib);
        DebugSelect(scheduleStart, ref ds.firstAttrib);
        DebugSelect(actualFinish, ref ds.firstAttrib);
        DebugSelect(earlyFinish, ref ds.firstAttrib);
        DebugSelect(lateFinish, ref ds.firstAttrib);
        DebugSelect(scheduleFinish, ref ds.firstAttrib);
        IfcType.DebugType(scheduleDuration, ref ds.firstAttrib);
        IfcType.DebugType(actualDuration, ref ds.firstAttrib);
        IfcType.DebugType(remainingTime, ref ds.firstAttrib);
        IfcType.DebugType(freeFloat, ref ds.firstAttrib);
        IfcType.DebugType(totalFloat, ref ds.firstAttrib);
        IfcType.DebugType(isCritical, ref ds.firstAttrib);
        DebugSelect(statusTime, ref ds.firstAttrib);
        IfcType.DebugType(startFloat, ref ds.firstAttrib);
        IfcType.DebugType(finishFloat, ref ds.firstAttrib);
        IfcType.DebugType(completion, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCSCHEDULETIMECONTROL";

    public IfcDateTimeSelect ActualStart => actualStart;

    public IfcDateTimeSelect EarlyStart => earlyStart;

    public IfcDateTimeSelect LateStart => lateStart;

    public IfcDateTimeSelect ScheduleStart => scheduleStart;

    public IfcDateTimeSelect ActualFinish => actualFinish;

    public IfcDateTimeSelect EarlyFinish => earlyFinish;

    public IfcDateTimeSelect LateFinish => lateFinish;

    public IfcDateTimeSelect ScheduleFinish => scheduleFinish;

    public IfcTimeMeasure ScheduleDuration => scheduleDuration;

    public IfcTimeMeasure ActualDuration => actualDuration;

    public IfcTimeMeasure RemainingTime => remainingTime;

    public IfcTimeMeasure FreeFloat => freeFloat;

    public IfcTimeMeasure TotalFloat => totalFloat;

    public IfcBoolean IsCritical => isCritical;

    public IfcDateTimeSelect StatusTime => statusTime;

    public IfcTimeMeasure StartFloat => startFloat; // since IFC2x2 Addendum 1 Change 1

    public IfcTimeMeasure FinishFloat => finishFloat;

    public IfcPositiveRatioMeasure Completion => completion;

    /// <summary>
    /// Reads the attributes in record order, and every one is Optional. When a value is omitted the
    /// reader returns false and the field keeps its default instead of being assigned.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        // Base attributes come first in the record. With nesting raised, the base keeps a plain
        // comma as its last delimiter because this class's attributes follow.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        // Each date-time slot may hold either a reference to another entity or an inline typed
        // value. The reader therefore returns a general IfcBase, which is wrapped in an
        // IfcDateTimeSelect.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out IfcBase id_or_entity))
            actualStart = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            earlyStart = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            lateStart = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            scheduleStart = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            actualFinish = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            earlyFinish = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            lateFinish = new(id_or_entity);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            scheduleFinish = new(id_or_entity);

        // Plain values arrive as raw attribute text and are converted by the string constructor of
        // the field's type.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string next_str))
            scheduleDuration = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            actualDuration = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            remainingTime = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            freeFloat = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            totalFloat = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            isCritical = new(next_str);

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out id_or_entity))
            statusTime = new(id_or_entity);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            startFloat = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            finishFloat = new(next_str);

        // Completion is the last attribute. Only when this class is the outermost reader (nesting
        // 0) does it switch to the KommaParen delimiter that ends the record. A subclass reading
        // through this method keeps nesting above zero and reads on after a comma.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            completion = new(next_str);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // At the outermost level, if EntityBegin refuses the type name, the method returns early
        // and nothing of this entity is added.
        if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

        // The base runs with nesting raised so it neither begins nor ends the entity; it only adds
        // its own attributes.
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // These names are the keys the transfer target receives. Selects go through
        // SelectTransferData and all other values through TypeTransferData, in the same order
        // ReadStep uses.
        IfcBase.SelectTransferData(ts, actualStart, "ActualStart");
        IfcBase.SelectTransferData(ts, earlyStart, "EarlyStart");
        IfcBase.SelectTransferData(ts, lateStart, "LateStart");
        IfcBase.SelectTransferData(ts, scheduleStart, "ScheduleStart");
        IfcBase.SelectTransferData(ts, actualFinish, "ActualFinish");
        IfcBase.SelectTransferData(ts, earlyFinish, "EarlyFinish");
        IfcBase.SelectTransferData(ts, lateFinish, "LateFinish");
        IfcBase.SelectTransferData(ts, scheduleFinish, "ScheduleFinish");
        IfcBase.TypeTransferData(ts, scheduleDuration, "ScheduleDuration");
        IfcBase.TypeTransferData(ts, actualDuration, "ActualDuration");
        IfcBase.TypeTransferData(ts, remainingTime, "RemainingTime");
        IfcBase.TypeTransferData(ts, freeFloat, "FreeFloat");
        IfcBase.TypeTransferData(ts, totalFloat, "TotalFloat");
        IfcBase.TypeTransferData(ts, isCritical, "IsCritical");
        IfcBase.SelectTransferData(ts, statusTime, "StatusTime");
        IfcBase.TypeTransferData(ts, startFloat, "StartFloat");
        IfcBase.TypeTransferData(ts, finishFloat, "FinishFloat");
        IfcBase.TypeTransferData(ts, completion, "Completion");

        // Only the outermost call transfers attached data and closes the entity, after every level
        // has added its attributes.
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}

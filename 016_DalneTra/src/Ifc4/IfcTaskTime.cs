/*
 * Keeps seventeen scheduling attributes of a task time on top of those of IfcSchedulingTime.
 * ReadStep reads them in a fixed order after the base attributes, and DoDebug prints them in that
 * same order. Both methods raise the nesting counter around the base call, so the base class never
 * closes the record. The counter is also how a subclass such as IfcTaskTimeRecurring can append
 * its own attribute after completion. Only the outermost level prints the closing parenthesis.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTaskTime
    /// </summary>
    public class IfcTaskTime : IfcSchedulingTime
    {
        /// <summary>
        /// Unlike the other fields, this one is a value type. When the attribute is missing or
        /// unparsable it holds the enum's zero value rather than null.
        /// </summary>
        private IfcTaskDurationEnum durationType;
        /// <summary>
        /// This and every later field stays null until ReadStep finds a value for its position in
        /// the record.
        /// </summary>
        private IfcDuration scheduleDuration;
        private IfcDateTime scheduleStart;
        private IfcDateTime scheduleFinish;
        private IfcDateTime earlyStart;
        private IfcDateTime earlyFinish;
        private IfcDateTime lateStart;
        private IfcDateTime lateFinish;
        private IfcDuration freeFloat;
        private IfcDuration totalFloat;
        private IfcBoolean isCritical;
        private IfcDateTime statusTime;
        private IfcDuration actualDuration;
        private IfcDateTime actualStart;
        private IfcDateTime actualFinish;
        private IfcDuration remainingTime;
        private IfcPositiveRatioMeasure completion;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The print order here mirrors the read order in ReadStep. A dump lists the values in
            // record order only while the two sequences agree.
            IfcEntity.DebugEnum(durationType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(scheduleDuration, ref ds.firstAttrib);
            IfcType.DebugType(scheduleStart, ref ds.firstAttrib);
            IfcType.DebugType(scheduleFinish, ref ds.firstAttrib);
            IfcType.DebugType(earlyStart, ref ds.firstAttrib);
            IfcType.DebugType(earlyFinish, ref ds.firstAttrib);
            IfcType.DebugType(lateStart, ref ds.firstAttrib);
            IfcType.DebugType(lateFinish, ref ds.firstAttrib);
            IfcType.DebugType(freeFloat, ref ds.firstAttrib);
            IfcType.DebugType(totalFloat, ref ds.firstAttrib);
            IfcType.DebugType(isCritical, ref ds.firstAttrib);
            IfcType.DebugType(statusTime, ref ds.firstAttrib);
            IfcType.DebugType(actualDuration, ref ds.firstAttrib);
            IfcType.DebugType(actualStart, ref ds.firstAttrib);
            IfcType.DebugType(actualFinish, ref ds.firstAttrib);
            IfcType.DebugType(remainingTime, ref ds.firstAttrib);
            IfcType.DebugType(completion, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTASKTIME";
        }
        public IfcTaskDurationEnum DurationType
        {
            get { return durationType; }
        }
        public IfcDuration ScheduleDuration
        {
            get { return scheduleDuration; }
        }
        public IfcDateTime ScheduleStart
        {
            get { return scheduleStart; }
        }
        public IfcDateTime ScheduleFinish
        {
            get { return scheduleFinish; }
        }
        public IfcDateTime EarlyStart
        {
            get { return earlyStart; }
        }
        public IfcDateTime EarlyFinish
        {
            get { return earlyFinish; }
        }
        public IfcDateTime LateStart
        {
            get { return lateStart; }
        }
        public IfcDateTime LateFinish
        {
            get { return lateFinish; }
        }
        public IfcDuration FreeFloat
        {
            get { return freeFloat; }
        }
        public IfcDuration TotalFloat
        {
            get { return totalFloat; }
        }
        public IfcBoolean IsCritical
        {
            get { return isCritical; }
        }
        public IfcDateTime StatusTime
        {
            get { return statusTime; }
        }
        public IfcDuration ActualDuration
        {
            get { return actualDuration; }
        }
        public IfcDateTime ActualStart
        {
            get { return actualStart; }
        }
        public IfcDateTime ActualFinish
        {
            get { return actualFinish; }
        }
        public IfcDuration RemainingTime
        {
            get { return remainingTime; }
        }
        public IfcPositiveRatioMeasure Completion
        {
            get { return completion; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Worked example of the nesting counter. Reading an IfcTaskTimeRecurring starts at 0
            // and enters this method at 1. Here it is raised to 2 for IfcSchedulingTime, then
            // drops back to 1, so completion ends with a comma and recurrence can still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            String value;

            // The duration type comes first and is read as an enum token. A failed TryParse sets
            // durationType to its default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out value))
                Enum.TryParse(value, out durationType);

            // A false return means the attribute was absent, and the field stays null. Reads
            // consume attributes strictly by position, so adding or reordering one read shifts
            // every later value into the wrong field.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                scheduleDuration = new IfcDuration(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                scheduleStart = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                scheduleFinish = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                earlyStart = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                earlyFinish = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                lateStart = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                lateFinish = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                freeFloat = new IfcDuration(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                totalFloat = new IfcDuration(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                isCritical = new IfcBoolean(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                statusTime = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                actualDuration = new IfcDuration(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                actualStart = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                actualFinish = new IfcDateTime(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                remainingTime = new IfcDuration(value);

            // Completion is the last attribute here. It takes the record-closing delimiter only
            // when nesting is 0, that is, when IfcTaskTime itself is the entity being read.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                completion = new IfcPositiveRatioMeasure(value);


        }
    }
}

/*
 * Reads one recurrence-pattern record from STEP text into typed fields and prints those fields
 * back for debugging. ReadStep takes the attributes strictly in schema order from the shared
 * reader, so the field order here and in DoDebug must match the record's attribute order. The day,
 * weekday and month sets and the time-period list are each filled by the same sequence: begin the
 * list, loop over its elements, end the list. The time periods are kept only as IfcId references,
 * not as loaded objects.
 */
namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    using DalneTra.Ifc4.Enums;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcRecurrencePattern enables the definition of a temporal occurrence that occurs repeatedly.
    ///
    /// Tags: ifc4, schedule, temporal-attributes, time-series
    public class IfcRecurrencePattern : IfcEntity
    {
        /// <summary>
        /// Set by ReadStep through Enum.TryParse; a string that does not parse leaves the enum's
        /// default value here.
        /// </summary>
        private IfcRecurrenceTypeEnum recurrenceType;
        private SetOf_IfcDayInMonthNumber_1_n dayComponent;
        private SetOf_IfcDayInWeekNumber_1_n weekdayComponent;
        private SetOf_IfcMonthInYearNumber_1_n monthComponent;
        private IfcInteger position;
        private IfcInteger interval;
        private IfcInteger occurrences;
        /// <summary>
        /// Holds references to time-period entities, not the entities themselves, which is why
        /// DoDebug prints them with DebugIfcId.
        /// </summary>
        private ListOf_IfcTimePeriod_1_n timePeriods;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call stops the base from writing the closing ')', so
            // this class can append its own attributes first.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(recurrenceType.ToString("G"), ref ds.firstAttrib);
            // Each list gets its own first flag, separate from ds.firstAttrib, so separators
            // between list items are tracked apart from separators between attributes.
            bool first1 = true;
            if (DebugListOpen(DayComponent, ref ds.firstAttrib))
            {
                 foreach(IfcDayInMonthNumber item_0 in DayComponent)
                 {
                    IfcType.DebugType(item_0, ref first1);
                }
                // Closes the list that DebugListOpen opened; this is only reached when that call
                // returned true.
                Console.Write(")");
            }
            bool first2 = true;
            if (DebugListOpen(WeekdayComponent, ref ds.firstAttrib))
            {
                 foreach(IfcDayInWeekNumber item_1 in WeekdayComponent)
                 {
                    IfcType.DebugType(item_1, ref first2);
                }
                Console.Write(")");
            }
            bool first3 = true;
            if (DebugListOpen(MonthComponent, ref ds.firstAttrib))
            {
                 foreach(IfcMonthInYearNumber item_2 in MonthComponent)
                 {
                    IfcType.DebugType(item_2, ref first3);
                }
                Console.Write(")");
            }
            IfcType.DebugType(position, ref ds.firstAttrib);
            IfcType.DebugType(interval, ref ds.firstAttrib);
            IfcType.DebugType(occurrences, ref ds.firstAttrib);
            bool first4 = true;
            if (DebugListOpen(TimePeriods, ref ds.firstAttrib))
            {
                 foreach(IfcId item_3 in TimePeriods)
                 {
                    DebugIfcId(item_3, ref first4);
                }
                Console.Write(")");
            }
            // Only the outermost call, where nesting is back to zero, ends the debug line.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRECURRENCEPATTERN";

        public IfcRecurrenceTypeEnum RecurrenceType { get => recurrenceType;}
        public SetOf_IfcDayInMonthNumber_1_n DayComponent { get => dayComponent;}
        public SetOf_IfcDayInWeekNumber_1_n WeekdayComponent { get => weekdayComponent;}
        public SetOf_IfcMonthInYearNumber_1_n MonthComponent { get => monthComponent;}
        public IfcInteger Position { get => position;}
        public IfcInteger Interval { get => interval;}
        public IfcInteger Occurrences { get => occurrences;}
        public ListOf_IfcTimePeriod_1_n TimePeriods { get => timePeriods;}
        public override void ReadStep(IfcReadStruct rs)
        {
            // No base.ReadStep call precedes this and nesting is not changed, so reading starts
            // directly at the recurrence type.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string recurrenceTypeStr)) System.Enum.TryParse<IfcRecurrenceTypeEnum>(recurrenceTypeStr, out recurrenceType);
            // This list is optional, and when ReadListBegin returns false the set stays
            // unassigned. Elements are read with KommaParen so the list's closing ')' is
            // recognised. For '(1,15)' the loop adds 1, then 15, and stops once ReadAttrib reports
            // the last element. ReadListEnd then consumes the comma that separates the list from
            // the next attribute.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                dayComponent = new SetOf_IfcDayInMonthNumber_1_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    // Whether an element is added depends on ReadAttrib's return value. The loop
                    // ends only through lastAttrib, which ReadAttrib sets by reference.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string AttribStr, ref lastAttrib))
                    {
                        dayComponent.Add(new IfcDayInMonthNumber(AttribStr));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                weekdayComponent = new SetOf_IfcDayInWeekNumber_1_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string AttribStr, ref lastAttrib))
                    {
                        weekdayComponent.Add(new IfcDayInWeekNumber(AttribStr));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                monthComponent = new SetOf_IfcMonthInYearNumber_1_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string AttribStr, ref lastAttrib))
                    {
                        monthComponent.Add(new IfcMonthInYearNumber(AttribStr));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // These three integers are optional; an absent value leaves the field unassigned.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string positionStr)) position = new IfcInteger(positionStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string intervalStr)) interval = new IfcInteger(intervalStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string occurrencesStr)) occurrences = new IfcInteger(occurrencesStr);
            // TimePeriods is the last attribute, so at nesting zero the delimiter becomes
            // KommaParen and the list end consumes the record's closing ')'. A subclass that reads
            // further attributes keeps nesting above zero and therefore keeps Komma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                timePeriods = new ListOf_IfcTimePeriod_1_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    // ReadIfcId turns each element into an entity reference rather than a value.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref lastAttrib))
                    {
                        timePeriods.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public IfcRecurrencePattern() : base() {}
    }

}

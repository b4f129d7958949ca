/*
 * Holds a recurrence pattern entity read from a STEP record: a required enum, three optional sets
 * of day, weekday and month numbers, three optional integers and an optional list of time period
 * references. ReadStep fills the private fields in attribute order, the read-only properties
 * expose them, and DoDebug prints them to the console in that same order. ReadStep does not call
 * the base reader, so it consumes every attribute of the record itself.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcRecurrencePattern : IfcEntity
	{
		IfcRecurrenceTypeEnum recurrenceType;
		SetOf_IfcDayInMonthNumber_1_n dayComponent;
		SetOf_IfcDayInWeekNumber_1_n weekdayComponent;
		SetOf_IfcMonthInYearNumber_1_n monthComponent;
		IfcInteger position;
		IfcInteger interval;
		IfcInteger occurrences;
		ListOf_IfcTimePeriod_1_n timePeriods;

		/// <summary>
		/// Raising nesting around the base call tells the base printer it is not the outermost
		/// level, so only this method closes the record line, once nesting is back to zero.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(recurrenceType.ToString("G"), ref ds.firstAttrib);

			// Each list gets its own first flag, reset before every list, so how elements inside a
			// list are separated does not depend on the attributes printed before it.
			bool first = true;
			if (DebugListOpen(DayComponent, ref ds.firstAttrib))
			{
				foreach (var e3 in DayComponent) IfcType.DebugType(e3, ref first);
				System.Console.Write(")");
			}

			first = true;
			if (DebugListOpen(WeekdayComponent, ref ds.firstAttrib))
			{
				foreach (var e3 in WeekdayComponent) IfcType.DebugType(e3, ref first);
				System.Console.Write(")");
			}

			first = true;
			if (DebugListOpen(MonthComponent, ref ds.firstAttrib))
			{
				foreach (var e3 in MonthComponent) IfcType.DebugType(e3, ref first);
				System.Console.Write(")");
			}

			IfcType.DebugType(position, ref ds.firstAttrib);
			IfcType.DebugType(interval, ref ds.firstAttrib);
			IfcType.DebugType(occurrences, ref ds.firstAttrib);

			first = true;
			if (DebugListOpen(TimePeriods, ref ds.firstAttrib))
			{
				foreach (var e3 in TimePeriods) DebugIfcId(e3, ref first);
				System.Console.Write(")");
			}

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCRECURRENCEPATTERN";

		public IfcRecurrenceTypeEnum RecurrenceType => recurrenceType;
		public SetOf_IfcDayInMonthNumber_1_n DayComponent => dayComponent;
		public SetOf_IfcDayInWeekNumber_1_n WeekdayComponent => weekdayComponent;
		public SetOf_IfcMonthInYearNumber_1_n MonthComponent => monthComponent;
		public IfcInteger Position => position;
		public IfcInteger Interval => interval;
		public IfcInteger Occurrences => occurrences;
		public ListOf_IfcTimePeriod_1_n TimePeriods => timePeriods;

		/// <summary>
		/// Attributes must be read in declaration order, and all but the last use the plain comma
		/// delimiter.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			var sd = RStepDelimiter.Komma;
			// If the token is absent or does not parse as the enum, recurrenceType keeps its
			// default value 0.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, sd, out var s1))
				if (Enum.TryParse(s1, out IfcRecurrenceTypeEnum e1))
					recurrenceType = e1;

			// When the optional list is absent, ReadListBegin returns false and dayComponent stays
			// null; otherwise elements are added until the reader sets readout, and ReadListEnd is
			// given sd, the delimiter expected after the list.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, sd))
			{
				dayComponent = new SetOf_IfcDayInMonthNumber_1_n();
				bool readout = false;
				while (!readout)
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var s2, ref readout))
						dayComponent.Add(new IfcDayInMonthNumber(s2));
				rs.reader.ReadListEnd(sd);
			}

			// Same pattern as the day list: the set is created only when the list is present.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, sd))
			{
				weekdayComponent = new SetOf_IfcDayInWeekNumber_1_n();
				bool readout = false;
				while (!readout)
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var s2, ref readout))
						weekdayComponent.Add(new IfcDayInWeekNumber(s2));
				rs.reader.ReadListEnd(sd);
			}

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, sd))
			{
				monthComponent = new SetOf_IfcMonthInYearNumber_1_n();
				bool readout = false;
				while (!readout)
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var s2, ref readout))
						monthComponent.Add(new IfcMonthInYearNumber(s2));
				rs.reader.ReadListEnd(sd);
			}

			// An absent optional value leaves the field null, so Position, Interval and
			// Occurrences can be null after a read.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s3))
				position = new IfcInteger(s3);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s4))
				interval = new IfcInteger(s4);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s5))
				occurrences = new IfcInteger(s5);

			// Only when no subclass reader has raised nesting is this the record's final
			// attribute, so the delimiter after its list becomes KommaParen instead of a plain
			// comma.
			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, sd))
			{
				timePeriods = new ListOf_IfcTimePeriod_1_n();
				bool readout = false;
				// Elements are stored as ids from ReadIfcId, not as resolved entities.
				while (!readout)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref readout))
						timePeriods.Add(id);
				rs.reader.ReadListEnd(sd);
			}
		}
	}
}

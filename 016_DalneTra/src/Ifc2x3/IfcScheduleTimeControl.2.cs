/*
 * Holds the scheduling attributes of one STEP record and moves them through three channels:
 * ReadStep fills the private fields from the reader, DoDebug prints them to the console, and
 * TransferData hands them to an IfcTransfer. The attributes are the start and finish times in
 * their actual, early, late and scheduled forms, the durations, floats, criticality, status time
 * and completion. Each of the three methods first runs the base class with a raised nesting
 * counter, so inherited attributes come first and only the outermost call closes the record.
 * ReadStep is the only code here that sets the fields, and the properties return them read-only.
 * An optional attribute that is absent leaves its field unassigned.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcScheduleTimeControl : IfcControl
	{
		// ActualStart
		private IfcDateTimeSelect actualStart;

		// EarlyStart
		private IfcDateTimeSelect earlyStart;

		// LateStart
		private IfcDateTimeSelect lateStart;

		// ScheduleStart
		private IfcDateTimeSelect scheduleStart;

		// ActualFinish
		private IfcDateTimeSelect actualFinish;

		// EarlyFinish
		private IfcDateTimeSelect earlyFinish;

		// LateFinish
		private IfcDateTimeSelect lateFinish;

		// ScheduleFinish
		private IfcDateTimeSelect scheduleFinish;

		// ScheduleDuration
		private IfcTimeMeasure scheduleDuration;

		// ActualDuration
		private IfcTimeMeasure actualDuration;

		// RemainingTime
		private IfcTimeMeasure remainingTime;

		// FreeFloat
		private IfcTimeMeasure freeFloat;

		// TotalFloat
		private IfcTimeMeasure totalFloat;

		// IsCritical
		private IfcBoolean isCritical;

		// StatusTime
		private IfcDateTimeSelect statusTime;

		// StartFloat
		private IfcTimeMeasure startFloat;

		// FinishFloat
		private IfcTimeMeasure finishFloat;

		// Completion
		private IfcPositiveRatioMeasure completion;

		/// <summary>
		/// Prints the attributes in the same order ReadStep reads them. The single ds.firstAttrib
		/// flag is threaded through every helper call, the base call included, so inherited and own
		/// attributes form one attribute list.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting around the base call stops the base from printing the closing
			// parenthesis. Lowering it afterwards lets the check at the end tell whether this call
			// is the outermost one.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugSelect(this.actualStart, ref ds.firstAttrib);
            DebugSelect(this.earlyStart, ref ds.firstAttrib);
            DebugSelect(this.lateStart, ref ds.firstAttrib);
            DebugSelect(this.scheduleStart, ref ds.firstAttrib);
            DebugSelect(this.actualFinish, ref ds.firstAttrib);
            DebugSelect(this.earlyFinish, ref ds.firstAttrib);
            DebugSelect(this.lateFinish, ref ds.firstAttrib);
            DebugSelect(this.scheduleFinish, ref ds.firstAttrib);
			IfcType.DebugType(this.scheduleDuration, ref ds.firstAttrib);
			IfcType.DebugType(this.actualDuration, ref ds.firstAttrib);
			IfcType.DebugType(this.remainingTime, ref ds.firstAttrib);
			IfcType.DebugType(this.freeFloat, ref ds.firstAttrib);
			IfcType.DebugType(this.totalFloat, ref ds.firstAttrib);
			IfcType.DebugType(this.isCritical, ref ds.firstAttrib);
            DebugSelect(this.statusTime, ref ds.firstAttrib);
			IfcType.DebugType(this.startFloat, ref ds.firstAttrib);
			IfcType.DebugType(this.finishFloat, ref ds.firstAttrib);
			IfcType.DebugType(this.completion, ref ds.firstAttrib);

			// Only the call made for the record's actual type, where nesting is back to zero, ends
			// the line. A subclass that entered with nesting 1 still has its own attributes to
			// print.
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSCHEDULETIMECONTROL";
		}

		public IfcDateTimeSelect ActualStart
		{
			get { return this.actualStart; }
		}

		public IfcDateTimeSelect EarlyStart
		{
			get { return this.earlyStart; }
		}

		public IfcDateTimeSelect LateStart
		{
			get { return this.lateStart; }
		}

		public IfcDateTimeSelect ScheduleStart
		{
			get { return this.scheduleStart; }
		}

		public IfcDateTimeSelect ActualFinish
		{
			get { return this.actualFinish; }
		}

		public IfcDateTimeSelect EarlyFinish
		{
			get { return this.earlyFinish; }
		}

		public IfcDateTimeSelect LateFinish
		{
			get { return this.lateFinish; }
		}

		public IfcDateTimeSelect ScheduleFinish
		{
			get { return this.scheduleFinish; }
		}

		public IfcTimeMeasure ScheduleDuration
		{
			get { return this.scheduleDuration; }
		}

		public IfcTimeMeasure ActualDuration
		{
			get { return this.actualDuration; }
		}

		public IfcTimeMeasure RemainingTime
		{
			get { return this.remainingTime; }
		}

		public IfcTimeMeasure FreeFloat
		{
			get { return this.freeFloat; }
		}

		public IfcTimeMeasure TotalFloat
		{
			get { return this.totalFloat; }
		}

		public IfcBoolean IsCritical
		{
			get { return this.isCritical; }
		}

		public IfcDateTimeSelect StatusTime
		{
			get { return this.statusTime; }
		}

		public IfcTimeMeasure StartFloat
		{
			get { return this.startFloat; }
		}

		public IfcTimeMeasure FinishFloat
		{
			get { return this.finishFloat; }
		}

		public IfcPositiveRatioMeasure Completion
		{
			get { return this.completion; }
		}

		/// <summary>
		/// Attributes are read by position, so the sequence of calls below must match the attribute
		/// order of the record. Moving or dropping one call would shift every later value into the
		/// wrong field.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			// With nesting above zero, base.ReadStep reads its last attribute with the plain Komma
			// delimiter. This leaves the reader on this class's first attribute instead of at the
			// record's end.
			rs.reader.nesting++;
			RStepDelimiter ending = RStepDelimiter.Komma;
			base.ReadStep(rs);
			rs.reader.nesting--;

			String attrib;
			IfcBase b;

			// Select-typed attributes go through ReadNextIfcIdOrNamedType, which yields an IfcBase
			// that is then wrapped. Plain measures further down are read as text instead.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.actualStart = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.earlyStart = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.lateStart = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.scheduleStart = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.actualFinish = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.earlyFinish = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.lateFinish = new IfcDateTimeSelect(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.scheduleFinish = new IfcDateTimeSelect(b);
            }

			// Durations and floats arrive as attribute text and are converted by the
			// IfcTimeMeasure constructor. When the optional attribute is absent, no object is
			// created.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.scheduleDuration = new IfcTimeMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.actualDuration = new IfcTimeMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.remainingTime = new IfcTimeMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.freeFloat = new IfcTimeMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.totalFloat = new IfcTimeMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.isCritical = new IfcBoolean(attrib);
            }

			// StatusTime lies between IsCritical and StartFloat in the attribute order, which is
			// why a select read interrupts the run of text reads here.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.statusTime = new IfcDateTimeSelect(b);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.startFloat = new IfcTimeMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.finishFloat = new IfcTimeMeasure(attrib);
            }

			// Completion is the last attribute. Reading an IFCSCHEDULETIMECONTROL record directly
			// leaves nesting at 0 here, so KommaParen is used and the value may end at the
			// record's closing parenthesis. A subclass calling in with nesting 1 keeps Komma and
			// goes on to read its own attributes.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.completion = new IfcPositiveRatioMeasure(attrib);
            }
		}

		/// <summary>
		/// At the outermost level, the record is sent only if EntityBegin accepts its type name; a
		/// false result returns with nothing transferred.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if ((ts.nesting == 0) && (!ts.EntityBegin(this.TypeString())))
			{
				return;
			}

			// Same nesting bracket as in ReadStep: the base sends its attributes without beginning
			// or ending an entity of its own.
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The strings are the attribute names the transfer target receives, passed in the same
			// order as the fields are read.
			SelectTransferData(ts, this.actualStart, "ActualStart");
            SelectTransferData(ts, this.earlyStart, "EarlyStart");
            SelectTransferData(ts, this.lateStart, "LateStart");
            SelectTransferData(ts, this.scheduleStart, "ScheduleStart");
            SelectTransferData(ts, this.actualFinish, "ActualFinish");
            SelectTransferData(ts, this.earlyFinish, "EarlyFinish");
            SelectTransferData(ts, this.lateFinish, "LateFinish");
            SelectTransferData(ts, this.scheduleFinish, "ScheduleFinish");
			TypeTransferData(ts, this.scheduleDuration, "ScheduleDuration");
			TypeTransferData(ts, this.actualDuration, "ActualDuration");
			TypeTransferData(ts, this.remainingTime, "RemainingTime");
			TypeTransferData(ts, this.freeFloat, "FreeFloat");
			TypeTransferData(ts, this.totalFloat, "TotalFloat");
			TypeTransferData(ts, this.isCritical, "IsCritical");
			SelectTransferData(ts, this.statusTime, "StatusTime");
			TypeTransferData(ts, this.startFloat, "StartFloat");
			TypeTransferData(ts, this.finishFloat, "FinishFloat");
			TypeTransferData(ts, this.completion, "Completion");

			// Only the outermost call adds the attached data and closes the entity, so a
			// subclass's attributes are still sent before EntityEnd.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

}

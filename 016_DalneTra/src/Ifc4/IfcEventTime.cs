/*
 * Carries four optional date-time values of an event: actual, early, late and schedule. They are
 * read from STEP in that order after the scheduling-time attributes and printed in the same order
 * after the base debug output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcEventTime : IfcSchedulingTime
	{
		private IfcDateTime actualDate;
		private IfcDateTime earlyDate;
		private IfcDateTime lateDate;
		private IfcDateTime scheduleDate;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(actualDate, ref ds.firstAttrib);
			IfcType.DebugType(earlyDate, ref ds.firstAttrib);
			IfcType.DebugType(lateDate, ref ds.firstAttrib);
			IfcType.DebugType(scheduleDate, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCEVENTTIME";
		}

		public IfcDateTime ActualDate
		{
			get { return actualDate; }
		}

		public IfcDateTime EarlyDate
		{
			get { return earlyDate; }
		}

		public IfcDateTime LateDate
		{
			get { return lateDate; }
		}

		public IfcDateTime ScheduleDate
		{
			get { return scheduleDate; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting around the base read keeps every base class on the plain Komma
			// delimiter for its last attribute.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			string a;
			// Each date is optional. When ReadNextAttrib returns false the field is left as it
			// was, so on a new object it stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out a))
				actualDate = new IfcDateTime(a);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out a))
				earlyDate = new IfcDateTime(a);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out a))
				lateDate = new IfcDateTime(a);
			// Only scheduleDate, the fourth date, can close the entity. It gets KommaParen when
			// nesting is 0, meaning this class is the outermost reader.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out a))
				scheduleDate = new IfcDateTime(a);
		}
	}
	// public class IfcEventTime

}	// namespace DalneTra.Ifc4

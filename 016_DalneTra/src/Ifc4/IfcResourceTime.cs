/*
 * Reads and prints the fifteen resource-scheduling attributes that follow those of
 * IfcSchedulingTime in a STEP record. ReadStep raises the reader's nesting while the base reads
 * its share, so the base never expects the closing parenthesis. The attributes here are then read
 * strictly in declaration order, and all of them are optional. DoDebug follows the same order,
 * printing the base attributes first and the closing parenthesis only at the outermost level.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcResourceTime : IfcSchedulingTime
	{
		/// <summary>
		/// Only ReadStep fills these fields. An attribute the reader reports as absent leaves its
		/// field null, and the getters below return that null unchanged.
		/// </summary>
		private IfcDuration scheduleWork;
		private IfcPositiveRatioMeasure scheduleUsage;
		private IfcDateTime scheduleStart;
		private IfcDateTime scheduleFinish;
		private IfcLabel scheduleContour;
		private IfcDuration levelingDelay;
		private IfcBoolean isOverAllocated;
		private IfcDateTime statusTime;
		private IfcDuration actualWork;
		private IfcPositiveRatioMeasure actualUsage;
		private IfcDateTime actualStart;
		private IfcDateTime actualFinish;
		private IfcDuration remainingWork;
		private IfcPositiveRatioMeasure remainingUsage;
		private IfcPositiveRatioMeasure completion;

		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting marks the base call as inner, so the base prints its attributes
			// without finishing the line. Lowering it afterwards lets this level decide whether it
			// is the outermost one.
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
            IfcType.DebugType(scheduleWork, ref ds.firstAttrib);
            IfcType.DebugType(scheduleUsage, ref ds.firstAttrib);
            IfcType.DebugType(scheduleStart, ref ds.firstAttrib);
            IfcType.DebugType(scheduleFinish, ref ds.firstAttrib);
            IfcType.DebugType(scheduleContour, ref ds.firstAttrib);
            IfcType.DebugType(levelingDelay, ref ds.firstAttrib);
            IfcType.DebugType(isOverAllocated, ref ds.firstAttrib);
            IfcType.DebugType(statusTime, ref ds.firstAttrib);
            IfcType.DebugType(actualWork, ref ds.firstAttrib);
            IfcType.DebugType(actualUsage, ref ds.firstAttrib);
            IfcType.DebugType(actualStart, ref ds.firstAttrib);
            IfcType.DebugType(actualFinish, ref ds.firstAttrib);
            IfcType.DebugType(remainingWork, ref ds.firstAttrib);
            IfcType.DebugType(remainingUsage, ref ds.firstAttrib);
            IfcType.DebugType(completion, ref ds.firstAttrib);
            // Only the outermost DoDebug closes the record, so a subclass that calls this one gets
            // the attributes without a trailing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

		public override string TypeString()
		{
			return "IFCRESOURCETIME";
		}
		public IfcDuration ScheduleWork { get { return scheduleWork; } }
		public IfcPositiveRatioMeasure ScheduleUsage { get { return scheduleUsage; } }
		public IfcDateTime ScheduleStart { get { return scheduleStart; } }
		public IfcDateTime ScheduleFinish { get { return scheduleFinish; } }
		public IfcLabel ScheduleContour { get { return scheduleContour; } }
		public IfcDuration LevelingDelay { get { return levelingDelay; } }
		public IfcBoolean IsOverAllocated { get { return isOverAllocated; } }
		public IfcDateTime StatusTime { get { return statusTime; } }
		public IfcDuration ActualWork { get { return actualWork; } }
		public IfcPositiveRatioMeasure ActualUsage { get { return actualUsage; } }
		public IfcDateTime ActualStart { get { return actualStart; } }
		public IfcDateTime ActualFinish { get { return actualFinish; } }
		public IfcDuration RemainingWork { get { return remainingWork; } }
		public IfcPositiveRatioMeasure RemainingUsage { get { return remainingUsage; } }
		public IfcPositiveRatioMeasure Completion { get { return completion; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting above zero tells the base reader that more attributes follow, so it reads
			// its last attribute with a plain comma instead of the closing delimiter.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// The reads below must follow the STEP attribute order. Swapping, for example, the two
			// IfcDateTime reads for start and finish would silently exchange those values.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string value))
				scheduleWork = new IfcDuration(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				scheduleUsage = new IfcPositiveRatioMeasure(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				scheduleStart = new IfcDateTime(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				scheduleFinish = new IfcDateTime(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				scheduleContour = new IfcLabel(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				levelingDelay = new IfcDuration(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				isOverAllocated = new IfcBoolean(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				statusTime = new IfcDateTime(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				actualWork = new IfcDuration(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				actualUsage = new IfcPositiveRatioMeasure(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				actualStart = new IfcDateTime(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				actualFinish = new IfcDateTime(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				remainingWork = new IfcDuration(value);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				remainingUsage = new IfcPositiveRatioMeasure(value);
			// Completion is the last attribute, so it is read up to the closing parenthesis only
			// when this class is the outermost reader (nesting zero). Under a subclass it keeps
			// the comma. Example: when reading a plain IFCRESOURCETIME record, nesting is 0 here
			// and KommaParen is used.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				completion = new IfcPositiveRatioMeasure(value);
		}
	}
}

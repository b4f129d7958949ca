/*
 * Holds a time-series schedule's attributes on top of those of IfcControl: an optional list of
 * date/time selects, a schedule type enum and a time series referenced by id. ReadStep fills the
 * fields from STEP text after the base has read its own attributes, DoDebug prints them in the
 * same order, and TransferData passes the enum on. GetTimeSeries resolves the stored id through
 * ifcDB.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

	public class IfcTimeSeriesSchedule : IfcControl {
		private ListOf_IfcDateTimeSelect_1_n applicableDates;
		private IfcTimeSeriesScheduleTypeEnum timeSeriesScheduleType;
		private IfcId timeSeries;

		/// <summary>
		/// Raising ds.nesting around the base call means a base that ends its output only at
		/// nesting 0 leaves that to this call, so the closing parenthesis comes after this class's
		/// attributes.
		/// </summary>
		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(ApplicableDates, ref ds.firstAttrib)) {
				foreach (IfcDateTimeSelect type in ApplicableDates) DebugSelect(type, ref first);
				Console.Write(')');
			}
			DebugEnum(timeSeriesScheduleType.ToString("G"), ref ds.firstAttrib);
			DebugIfcId(timeSeries, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTIMESERIESSCHEDULE"; }

		public ListOf_IfcDateTimeSelect_1_n ApplicableDates { get { return applicableDates; } }
		public IfcTimeSeriesScheduleTypeEnum TimeSeriesScheduleType { get { return timeSeriesScheduleType; } }
		public IfcId TimeSeries { get { return timeSeries; } }

		public IfcTimeSeries GetTimeSeries() {
			// Returns null when no id was read, and also when the entity stored under that id is
			// not an IfcTimeSeries, because of the as-cast.
			return timeSeries == null ? null : ifcDB.GetEntity(timeSeries.DbId) as IfcTimeSeries;
		}


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Attributes are read in declaration order. Every one but the last ends with a comma;
			// the last may end with a comma or the closing parenthesis only when no subclass is
			// still reading, which is when nesting is back at 0.
			RStepDelimiter delim = RStepDelimiter.Komma;
			if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
				applicableDates = new ListOf_IfcDateTimeSelect_1_n();
				IfcBase baseType;
				bool lastItem = false;
				while(!lastItem) if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseType, ref lastItem)) applicableDates.Add(new IfcDateTimeSelect(baseType));
				rs.reader.ReadListEnd(delim);
			}
			string s;
			// If the text does not parse, Enum.TryParse leaves timeSeriesScheduleType at its
			// default value 0.
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s)) Enum.TryParse<IfcTimeSeriesScheduleTypeEnum>(s, out timeSeriesScheduleType);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref timeSeries);
		}

		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if(!ts.IgnoreEnumsNotSet() || timeSeriesScheduleType != 0) ts.AddEnum("TimeSeriesScheduleType", timeSeriesScheduleType.ToString("G"));
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}

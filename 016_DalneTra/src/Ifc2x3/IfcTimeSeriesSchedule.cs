using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTimeSeriesSchedule
    /// Definition from IAI: A time series schedule is a schedule that refers to an external source described by IfcTimeSeries for the values to be applied at the recurring time periods. After each time period has been processed, the time series is advanced by one step. Processing stops when the end of the time series is reached, or when there are no further recurring time periods. A time series schedule provides values according to a time series at each point in time described through the recurring time periods. It includes, e.g., typical lighting schedules, equipment, and hot water schedules. 
    /// </summary>
    public class IfcTimeSeriesSchedule : IfcControl
    {
        private ListOf_IfcDateTimeSelect_1_n applicableDates; // IfcDateTimeSelect
        private DalneTra.Ifc2x3.Enums.IfcTimeSeriesScheduleTypeEnum timeSeriesScheduleType; // IfcTimeSeriesScheduleTypeEnum
        private IfcId timeSeries; // IfcTimeSeries
        #region Attribut properties

        #endregion

        #region Inverse properties

        #endregion

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(ApplicableDates, ref ds.firstAttrib))
            {
                foreach (var de in ApplicableDates)
                {
                    DebugSelect(de, ref first);
                }
                System.Console.Write(")");
            }
            DebugEnum(timeSeriesScheduleType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(timeSeries, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTIMESERIESSCHEDULE";
        }
        #endregion

        #region Properties
        /// <summary>
        /// ApplicableDates
        /// Definition from IAI: Applicable dates to which the schedule applies, typically a list of IfcCalendarDate.
        /// </summary>
        /// <returns></returns>
        public ListOf_IfcDateTimeSelect_1_n ApplicableDates
        {
            get
            {
                return applicableDates;
            }
        }
        /// <summary>
        /// TimeSeriesScheduleType
        /// Definition from IAI: Form of the schedule. Does not refer to a predefined type.
        /// </summary>
        /// <returns></returns>
        public DalneTra.Ifc2x3.Enums.IfcTimeSeriesScheduleTypeEnum TimeSeriesScheduleType
        {
            get
            {
                return timeSeriesScheduleType;
            }
        }
        /// <summary>
        /// TimeSeries
        /// Definition from IAI: The time series to which this schedule applies.
        /// </summary>
        /// <returns></returns>
        public IfcId TimeSeries
        {
            get
            {
                return timeSeries;
            }
        }

        /// <summary>
        /// Returns TimeSeries from ifcDB
        /// </summary>
        /// <returns></returns>
        public IfcTimeSeries GetTimeSeries()
        {
            if (timeSeries != null)
            {
                return ifcDB.GetEntity(timeSeries.DbId) as IfcTimeSeries;
            }
            return null;
        }
        #endregion

        #region Rest
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            // IfcControl attributes come before ApplicableDates in the record, so the base reads
            // first while nesting is raised.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // ApplicableDates is optional; when it is absent the field stays null and the read
            // continues with the enum.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                applicableDates = new ListOf_IfcDateTimeSelect_1_n();
                bool ok = false;
                while (!ok)
                {
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref ok))
                    {
                        applicableDates.Add(new IfcDateTimeSelect(selection));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string atString))
            {
                System.Enum.TryParse(atString, out timeSeriesScheduleType);
            }
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            // The time series id is the last attribute and takes the closing delimiter when this
            // class is read at top level.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref timeSeries);
        }
        /// <summary>
        /// TransferData
        /// </summary>
        /// <param name="ts"></param>
        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens and closes the export entity; when EntityBegin
            // declines, nothing of this entity is written.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A value of 0 is treated as not set, so with IgnoreEnumsNotSet it is left out;
            // ApplicableDates and TimeSeries are not exported here.
            if (!ts.IgnoreEnumsNotSet() || timeSeriesScheduleType != 0)
            {
                ts.AddEnum("TimeSeriesScheduleType", timeSeriesScheduleType.ToString("G"));
            }
            // Attached data is transferred before EntityEnd, so it belongs to this entity in the
            // export.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}

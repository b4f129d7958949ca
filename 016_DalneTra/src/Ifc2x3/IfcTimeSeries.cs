using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTimeSeries
    /// Definition from IAI: A measured quantity (e.g. energy, water, ...) or observed or calculated observation, measured or observed at a sequence of ordered points in time, and a definition of how the quantity varies over time, possibly with the indication that the series is regular and periodic.
    /// </summary>
    public class IfcTimeSeries : IfcEntity
    {
        private IfcLabel name; // IfcLabel
        private IfcText description; // IfcText OPTIONAL
        private IfcDateTimeSelect startTime; // IfcDateTimeSelect
        private IfcDateTimeSelect endTime; // IfcDateTimeSelect
        private DalneTra.Ifc2x3.Enums.IfcTimeSeriesDataTypeEnum timeSeriesDataType; // IfcTimeSeriesDataTypeEnum
        private DalneTra.Ifc2x3.Enums.IfcDataOriginEnum dataOrigin; // IfcDataOriginEnum
        private IfcLabel userDefinedDataOrigin; // IfcLabel OPTIONAL
        private IfcUnit unit; // IfcUnit OPTIONAL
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
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            DebugSelect(startTime, ref ds.firstAttrib);
            DebugSelect(endTime, ref ds.firstAttrib);
            DebugEnum(timeSeriesDataType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(dataOrigin.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedDataOrigin, ref ds.firstAttrib);
            DebugSelect(unit, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                // Prints " ... " instead of the closing parenthesis used by most of the other
                // entities here.
                System.Console.WriteLine(" ... ");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTIMESERIES";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Name
        /// Definition from IAI: Semantic name of the time series.
        /// </summary>
        /// <returns></returns>
        public IfcLabel Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Description
        /// Definition from IAI: Description of the time series.
        /// </summary>
        /// <returns></returns>
        public IfcText Description
        {
            get
            {
                return description;
            }
        }
        /// <summary>
        /// StartTime
        /// Definition from IAI: Defines the start time of the time series. The IfcDateTimeSelect is used to also allow that the time either represented as IfcCalendarDate, IfcOrdinalDate or as IfcWeekDate. First and last value represent inclusive time limits for the values.
        /// </summary>
        /// <returns></returns>
        public IfcDateTimeSelect StartTime
        {
            get
            {
                return startTime;
            }
        }
        /// <summary>
        /// EndTime
        /// Definition from IAI: Defines the end time of the time series. The IfcDateTimeSelect is used to also allow that the time either represented as IfcCalendarDate, IfcOrdinalDate or as IfcWeekDate. First and last value represent inclusive time limits for the values.
        /// </summary>
        /// <returns></returns>
        public IfcDateTimeSelect EndTime
        {
            get
            {
                return endTime;
            }
        }
        /// <summary>
        /// TimeSeriesDataType
        /// Definition from IAI: Defines whether the series is a series of discrete, continuous or discretly stepping data.
        /// </summary>
        /// <returns></returns>
        public DalneTra.Ifc2x3.Enums.IfcTimeSeriesDataTypeEnum TimeSeriesDataType
        {
            get
            {
                return timeSeriesDataType;
            }
        }
        /// <summary>
        /// DataOrigin
        /// Definition from IAI: Defines whether the data was measured, whether it has been simulated, whether it is reconstructed, or whether it is otherwise derived.
        /// </summary>
        /// <returns></returns>
        public DalneTra.Ifc2x3.Enums.IfcDataOriginEnum DataOrigin
        {
            get
            {
                return dataOrigin;
            }
        }
        /// <summary>
        /// UserDefinedDataOrigin
        /// Definition from IAI: Optional user defined origin of the data given, if the enumeration does not contain a suitable value.
        /// </summary>
        /// <returns></returns>
        public IfcLabel UserDefinedDataOrigin
        {
            get
            {
                return userDefinedDataOrigin;
            }
        }
        /// <summary>
        /// Unit
        /// Definition from IAI: Unit for the values of the time series. If IfcDerivedUnit is used to assign a unit to the time series, the unit type of the derived unit shall match the IfcTimeSeriesDataType.
        /// </summary>
        /// <returns></returns>
        public IfcUnit Unit
        {
            get
            {
                return unit;
            }
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            // This entity has no base attributes to read, so reading starts directly with Name.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string atString))
            {
                name = new IfcLabel(atString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                description = new IfcText(atString);
            }
            // The start and end times are selects, so they may be an entity reference or a typed
            // value; ReadNextIfcIdOrNamedType returns either as an IfcBase.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase selection))
            {
                startTime = new IfcDateTimeSelect(selection);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out selection))
            {
                endTime = new IfcDateTimeSelect(selection);
            }
            // If TryParse fails, timeSeriesDataType is set to the enum default, value 0, and no
            // error is reported.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out atString))
            {
                System.Enum.TryParse(atString, out timeSeriesDataType);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out atString))
            {
                System.Enum.TryParse(atString, out dataOrigin);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                userDefinedDataOrigin = new IfcLabel(atString);
            }
            // Unit is the last attribute here, so only it closes the entity when this class is
            // read at top level.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selection))
            {
                unit = new IfcUnit(selection);
            }
        }
        #endregion
    }
}

using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/// <summary>
/// Time series are a way to capture a set of time varying values, or the definition for an irregular temporal regular set of values.
/// </summary>
public class IfcTimeSeries : IfcEntity
{
	/// <summary>
	/// Name given to object.
	/// </summary>
	private IfcLabel name;
	/// <summary>
	/// Description text for object.
	/// </summary>
	private IfcText description;
	/// <summary>
	/// The start time for the period covered by this timeseries (may be an irregular or regular set of values). This value is also return by the StartTime query.
	/// </summary>
	private IfcDateTime startTime;
	/// <summary>
	/// The end time for the period covered by this time series (may be an irregular or regular set of values). This value is also returned by the EndTime query.
	/// </summary>
	private IfcDateTime endTime;
	/// <summary>
	/// Optional. Specifies for metadata propose if this time series is CONTINUOUS or DISCRETE.
	/// </summary>
	private IfcTimeSeriesDataTypeEnum timeSeriesDataType;
	/// <summary>
	/// Defines the origin of the TimeSeries data: actual data, predicted data, simulated result, or user defined.
	/// </summary>
	private IfcDataOriginEnum dataOrigin;
	/// <summary>
	/// If the data origin is USERDEFINED, this attribute provides further enumeration to allow for localized extensions to the types of activities.
	/// </summary>
	private IfcLabel userDefinedDataOrigin;
	/// <summary>
	/// Base unit for timeseries data values.
	/// </summary>
	private IfcUnit unit;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Only the outermost call finishes the line; this type writes " ... " instead of a closing
		// parenthesis.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// Name : IfcLabel;
		IfcType.DebugType(name, ref ds.firstAttrib);
		// Description : OPTIONAL IfcText;
		IfcType.DebugType(description, ref ds.firstAttrib);
		// StartTime : IfcDateTime;
		IfcType.DebugType(startTime, ref ds.firstAttrib);
		// EndTime : IfcDateTime;
		IfcType.DebugType(endTime, ref ds.firstAttrib);
		// TimeSeriesDataType : IfcTimeSeriesDataTypeEnum;
		DebugEnum(timeSeriesDataType.ToString("G"), ref ds.firstAttrib);
		// DataOrigin : IfcDataOriginEnum;
		DebugEnum(dataOrigin.ToString("G"), ref ds.firstAttrib);
		// UserDefinedDataOrigin : OPTIONAL IfcLabel;
		IfcType.DebugType(userDefinedDataOrigin, ref ds.firstAttrib);
		// Unit : OPTIONAL IfcUnit;
		DebugSelect(unit, ref ds.firstAttrib);

		// Unlike the other entities here, a top-level time series prints " ... " rather than ")".
		if (ds.nesting == 0) { Console.WriteLine(" ... "); }
	}
	public override string TypeString()
	{
		return "IFCTIMESERIES";
	}
	public IfcLabel Name { get { return name; } }
	public IfcText Description { get { return description; } }
	public IfcDateTime StartTime { get { return startTime; } }
	public IfcDateTime EndTime { get { return endTime; } }
	public IfcTimeSeriesDataTypeEnum TimeSeriesDataType { get { return timeSeriesDataType; } }
	public IfcDataOriginEnum DataOrigin { get { return dataOrigin; } }
	public IfcLabel UserDefinedDataOrigin { get { return userDefinedDataOrigin; } }
	public IfcUnit Unit { get { return unit; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// Name : IfcLabel;
		RStepDelimiter delim = RStepDelimiter.Komma;
		string uncStr;
		// Attributes are read strictly in file order; moving a read would shift every following
		// value.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out uncStr))
		{
			name = new IfcLabel(uncStr);
		}

		// Description : OPTIONAL IfcText;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out uncStr))
		{
			description = new IfcText(uncStr);
		}

		// StartTime : IfcDateTime;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out uncStr))
		{
			startTime = new IfcDateTime(uncStr);
		}

		// EndTime : IfcDateTime;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out uncStr))
		{
			endTime = new IfcDateTime(uncStr);
		}

		// TimeSeriesDataType : IfcTimeSeriesDataTypeEnum;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out uncStr))
		{
			// The TryParse result is ignored. An unknown token leaves the field at its default
			// value instead of failing the read.
			Enum.TryParse(uncStr, out timeSeriesDataType);
		}

		// DataOrigin : IfcDataOriginEnum;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out uncStr))
		{
			Enum.TryParse(uncStr, out dataOrigin);
		}

		// UserDefinedDataOrigin : OPTIONAL IfcLabel;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out uncStr))
		{
			userDefinedDataOrigin = new IfcLabel(uncStr);
		}

		// Unit is the last attribute, so at the top level it closes the record.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		// Unit : OPTIONAL IfcUnit;
		if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out var unitBase))
		{
			unit = new IfcUnit(unitBase);
		}
	}
}

}

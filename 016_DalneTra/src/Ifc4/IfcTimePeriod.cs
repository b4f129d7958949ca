using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// A TimePeriod is a length of time measured from a start time to an end time.
/// </summary>
public class IfcTimePeriod : IfcEntity
{
	/// <summary>
	/// The time at the beginning of the time period.
	/// </summary>
	private IfcTime startTime;
	/// <summary>
	/// The time at the end of the time period.
	/// </summary>
	private IfcTime endTime;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Only the outermost call closes the debug line.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// StartTime : IfcTime;
		IfcType.DebugType(startTime, ref ds.firstAttrib);
		// EndTime : IfcTime;
		IfcType.DebugType(endTime, ref ds.firstAttrib);

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTIMEPERIOD";
	}
	public IfcTime StartTime { get { return startTime; } }
	public IfcTime EndTime { get { return endTime; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// StartTime : IfcTime;
		RStepDelimiter delim = RStepDelimiter.Komma;
		string uncStr;
		// Both times are required, but a failed read leaves the field null rather than throwing
		// here.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out uncStr))
		{
			startTime = new IfcTime(uncStr);
		}

		// EndTime is the last attribute and closes the record at the top level. The order of start
		// and end is not checked.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		// EndTime : IfcTime;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out uncStr))
		{
			endTime = new IfcTime(uncStr);
		}
	}
}

}

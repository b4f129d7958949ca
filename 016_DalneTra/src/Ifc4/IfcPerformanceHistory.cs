using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
namespace DalneTra.Ifc4;
/// <summary>
/// The performance history defines the actual life cycle of a product, a process, a facility or an element of a facility.<br/>
/// The result of the performance can be characterized as expiring, e.g. passing a design milestone or starting construction, or as 
/// continuing, i.e. continuation of operation and maintenance phase.<br/>
/// It marks an important event in the life cycle.
/// </summary>
public class IfcPerformanceHistory : IfcControl
{
	private IfcLabel? lifeCyclePhase;
	private IfcPerformanceHistoryTypeEnum predefinedType;
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugType(lifeCyclePhase, ref ds.firstAttrib);
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPERFORMANCEHISTORY";
	}
	/// <summary>
	/// Indicates the life cycle stage to which the given data is related
	/// </summary>
	public IfcLabel? LifeCyclePhase
	{
		get { return lifeCyclePhase; }
	}
	/// <summary>
	/// Predefined types of performance history event.
	/// </summary>
	public IfcPerformanceHistoryTypeEnum PredefinedType
	{
		get { return predefinedType; }
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		// LifeCyclePhase always ends at a comma, because the enum follows it.
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Required, kommaReplacement, out string strLifeCyclePhase))
		{
			lifeCyclePhase = new(strLifeCyclePhase);
		}
		// The delimiter switch must stay just before the final attribute. Inserting a new
		// attribute after it needs the switch moved down.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Optional, kommaReplacement, out string strPredefinedType))
		{
			// An unparsable or absent value leaves predefinedType at its default member, 0.
			Enum.TryParse<IfcPerformanceHistoryTypeEnum>(strPredefinedType, out predefinedType);
		}
	}
	public override void TransferData(IfcTransfer ts)
	{
		// Only the outermost call opens the entity and, at the end, closes it.
		if(ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// Attributes are handed on in record order: base attributes, then LifeCyclePhase, then
		// PredefinedType.
		TypeTransferData(ts, lifeCyclePhase, "LifeCyclePhase");
		// A value of 0 counts as "not set" and is skipped when the transfer ignores unset enums.
		if(!ts.IgnoreEnumsNotSet() || (predefinedType != IfcPerformanceHistoryTypeEnum.not_set))
		{
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		}
		if(ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

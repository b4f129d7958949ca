using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
namespace DalneTra.Ifc4;
/// <summary>
/// <para>Permit for use for a building or other project with respect to the type of authority that has defined the project control, such as an operation permit,
/// environmental permit, connection permit or others.</para>
/// </summary>
public class IfcPermit : IfcControl
{
	private IfcPermitTypeEnum predefinedType;
	private IfcLabel? status;
	private IfcText? longDescription;
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		DebugType(status, ref ds.firstAttrib);
		DebugType(longDescription, ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPERMIT";
	}
	/// <summary>
	/// Predefined types of permit
	/// </summary>
	public IfcPermitTypeEnum PredefinedType
	{
		get { return predefinedType; }
	}
	/// <summary>
	/// <para>An indication of the status of the permit, issued by the authority and may be used for tracking the 
	/// application for and granting of the permit</para>
	/// <dl>
	/// <dt>NOTE</dt>
	/// <dd>Example: Application, Processing, Approval, Rejection</dd>
	/// </dl>
	/// </summary>
	public IfcLabel? Status
	{
		get { return status; }
	}
	/// <summary>
	/// Provides detailed description of the permit.
	/// </summary>
	public IfcText? LongDescription
	{
		get { return longDescription; }
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		// PredefinedType and Status always end at a comma, because LongDescription follows them.
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Optional, kommaReplacement, out string strPredefinedType))
		{
			// An unparsable or absent value leaves predefinedType at its default member, 0.
			Enum.TryParse<IfcPermitTypeEnum>(strPredefinedType, out predefinedType);
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strStatus))
		{
			status = new(strStatus);
		}
		// LongDescription is the final attribute, so at nesting 0 it may end at the record's
		// closing parenthesis.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strLongDescription))
		{
			longDescription = new(strLongDescription);
		}
	}
	public override void TransferData(IfcTransfer ts)
	{
		// Only the outermost call opens the entity. Base attributes are added first, under a
		// raised nesting count.
		if(ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// A value of 0 counts as "not set" and is skipped when the transfer ignores unset enums.
		if(!ts.IgnoreEnumsNotSet() || (predefinedType != IfcPermitTypeEnum.not_set))
		{
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		}
		TypeTransferData(ts, status, "Status");
		TypeTransferData(ts, longDescription, "LongDescription");
		// Attached data and the entity end are written once, by the outermost class.
		if(ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

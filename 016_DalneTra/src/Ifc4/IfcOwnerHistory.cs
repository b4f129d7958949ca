/*
 * Holds who owns and who last changed an element, with which application, in which state and
 * change action, and when. ReadStep fills the eight fields in STEP attribute order directly from
 * the reader, without calling the base reader. DoDebug prints the fields back in the same order.
 * The Get methods resolve stored IfcId values through ifcDB, so the entity must have been read and
 * attached to a database first.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
namespace DalneTra.Ifc4;
public class IfcOwnerHistory : IfcEntity
{
	private IfcId? owningUser;
	private IfcId? owningApplication;
	private IfcStateEnum state;
	private IfcChangeActionEnum changeAction;
	private IfcTimeStamp? lastModifiedDate;
	private IfcId? lastModifyingUser;
	private IfcId? lastModifyingApplication;
	private IfcTimeStamp? creationDate;
	/// <summary>
	/// When called at ds.nesting 0, the base call sees 1, so only this level prints the closing
	/// parenthesis.
	/// </summary>
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(owningUser, ref ds.firstAttrib);
		DebugIfcId(owningApplication, ref ds.firstAttrib);
		DebugEnum(state.ToString("G"), ref ds.firstAttrib);
		DebugEnum(changeAction.ToString("G"), ref ds.firstAttrib);
		DebugType(lastModifiedDate, ref ds.firstAttrib);
		DebugIfcId(lastModifyingUser, ref ds.firstAttrib);
		DebugIfcId(lastModifyingApplication, ref ds.firstAttrib);
		DebugType(creationDate, ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCOWNERHISTORY";
	}
	public IfcId? OwningUser
	{
		get { return owningUser; }
	}
	/// <summary>
	/// Looks up DbId in ifcDB and casts with as, so a reference to an entity of another type yields
	/// null, just as an unset reference does.
	/// </summary>
	public IfcPersonAndOrganization? GetOwningUser()
	{
		if(owningUser != null)
			return (ifcDB!.GetEntity(owningUser.DbId) as IfcPersonAndOrganization);
		return null;
	}
	public IfcId? OwningApplication
	{
		get { return owningApplication; }
	}
	public IfcApplication? GetOwningApplication()
	{
		if(owningApplication != null)
			return (ifcDB!.GetEntity(owningApplication.DbId) as IfcApplication);
		return null;
	}
	public IfcStateEnum State
	{
		get { return state; }
	}
	public IfcChangeActionEnum ChangeAction
	{
		get { return changeAction; }
	}
	public IfcTimeStamp? LastModifiedDate
	{
		get { return lastModifiedDate; }
	}
	public IfcId? LastModifyingUser
	{
		get { return lastModifyingUser; }
	}
	public IfcPersonAndOrganization? GetLastModifyingUser()
	{
		if(lastModifyingUser != null)
			return (ifcDB!.GetEntity(lastModifyingUser.DbId) as IfcPersonAndOrganization);
		return null;
	}
	public IfcId? LastModifyingApplication
	{
		get { return lastModifyingApplication; }
	}
	public IfcApplication? GetLastModifyingApplication()
	{
		if(lastModifyingApplication != null)
			return (ifcDB!.GetEntity(lastModifyingApplication.DbId) as IfcApplication);
		return null;
	}
	/// <summary>
	/// The ! only silences the nullable warning; before ReadStep has set creationDate this returns
	/// null.
	/// </summary>
	public IfcTimeStamp CreationDate
	{
		get { return creationDate!; }
	}
	/// <summary>
	/// Each call consumes the next attribute from the reader, so reordering these reads would shift
	/// every later value into the wrong field.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs)
	{
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, kommaReplacement, ref owningUser);
		ReadNextIfcId(rs, RStepOccurrence.Required, kommaReplacement, ref owningApplication);
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Optional, kommaReplacement, out string strState))
		{
			// If the text does not parse, Enum.TryParse stores the enum's default value in state;
			// an absent optional value leaves the field as it was.
			Enum.TryParse<IfcStateEnum>(strState, out state);
		}
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Optional, kommaReplacement, out string strChangeAction))
		{
			Enum.TryParse<IfcChangeActionEnum>(strChangeAction, out changeAction);
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strLastModifiedDate))
		{
			lastModifiedDate = new(strLastModifiedDate);
		}
		ReadNextIfcId(rs, RStepOccurrence.Optional, kommaReplacement, ref lastModifyingUser);
		ReadNextIfcId(rs, RStepOccurrence.Optional, kommaReplacement, ref lastModifyingApplication);
		// creationDate is the last attribute, so at nesting 0 it is read with KommaParen instead
		// of Komma.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Required, kommaReplacement, out string strCreationDate))
		{
			creationDate = new(strCreationDate);
		}
	}
}

/*
 * Adds a curve member type enum and a required axis direction reference to the structural member
 * attributes. ReadStep reads both, DoDebug prints both and GetAxis resolves the reference.
 * TransferData writes only the enum, inside the entity it opens when it is outermost.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralCurveMember : IfcStructuralMember {

	IfcStructuralCurveMemberTypeEnum predefinedType;
	IfcId axis;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		DebugIfcId(axis, ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALCURVEMEMBER";
	}

	public IfcStructuralCurveMemberTypeEnum PredefinedType
	{
		get {
			return this.predefinedType;
		}
	}
	public IfcId Axis
	{
		get {
			return this.axis;
		}
	}
	/// <summary>
	/// Returns null for an unread axis, or for an entity that is not an IfcDirection.
	/// </summary>
	public IfcDirection GetAxis() {
		if (axis == null)
			return null;
		
		return this.ifcDB.GetEntity(axis.DbId) as IfcDirection;
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out var sbuf))
			Enum.TryParse(sbuf, out predefinedType);
		
		// The axis is the last attribute, so only it switches to KommaParen when this type is
		// outermost; the enum before it keeps Komma.
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		ReadNextIfcId(rs, RStepOccurrence.Required, dl, ref axis);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
	
		if ((!ts.IgnoreEnumsNotSet() || (predefinedType != 0)))
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
	
}
}

/*
 * Adds a curve activity type enum to the structural reaction attributes, and reads, prints and
 * transfers it after the base part. The outermost transfer opens the entity, calls
 * TransferAttached and closes it.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralCurveReaction : IfcStructuralReaction {

	IfcStructuralCurveActivityTypeEnum predefinedType;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALCURVEREACTION";
	}

	public IfcStructuralCurveActivityTypeEnum PredefinedType
	{
		get {
			return this.predefinedType;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		// If the text of this required enum matches no member, predefinedType is left at 0,
		// because TryParse sets its out value to the default on failure.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out var sbuf))
			Enum.TryParse(sbuf, out predefinedType);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
	
		// A value of 0 counts as not set: with IgnoreEnumsNotSet true it is skipped.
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

/*
 * Extends a structural action with two enums, projected-or-true length and a curve activity type,
 * read after the base attributes. Both are printed and transferred. Each is written unless the
 * transfer is set to skip enums left at 0. The outermost call wraps the output in EntityBegin and
 * EntityEnd and calls TransferAttached before ending.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralCurveAction : IfcStructuralAction {

	IfcProjectedOrTrueLengthEnum projectedOrTrue;
	IfcStructuralCurveActivityTypeEnum predefinedType;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugEnum(projectedOrTrue.ToString("G"), ref ds.firstAttrib);
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALCURVEACTION";
	}

	public IfcProjectedOrTrueLengthEnum ProjectedOrTrue
	{
		get {
			return this.projectedOrTrue;
		}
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
		// This enum is optional: when it is absent, projectedOrTrue keeps its earlier value, 0 for
		// a new object, and the transfer below can then skip it.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, dl, out var projectedOrTrueText))
			Enum.TryParse(projectedOrTrueText, out projectedOrTrue);
		
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out var predefinedTypeText))
			Enum.TryParse(predefinedTypeText, out predefinedType);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
	
		// With IgnoreEnumsNotSet true, a projectedOrTrue of 0 is left out. With it false, the
		// value is always written, by member name from ToString("G").
		if ((!ts.IgnoreEnumsNotSet() || (projectedOrTrue != 0)))
			ts.AddEnum("ProjectedOrTrue", projectedOrTrue.ToString("G"));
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

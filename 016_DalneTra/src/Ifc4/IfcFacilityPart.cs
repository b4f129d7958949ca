/*
 * Adds a required UsageType enumeration to IfcSpatialStructureElement. ReadStep raises nesting for
 * the base and then reads the enum last. TransferData writes the inherited attributes and
 * UsageType only when called from a subclass that has raised ts.nesting, for example
 * IfcFacilityPartCommon.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcFacilityPart : IfcSpatialStructureElement
{
// --- THIS ENTITY ---

	private Enums.IfcFacilityUsageEnum		usageType;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugEnum(usageType.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACILITYPART"; }

// --- PROPERTIES ---

	public Enums.IfcFacilityUsageEnum	UsageType
		{ get { return usageType; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFacilityPart
	// SUPERTYPE OF					(ONEOF (IfcFacilityPartCommon
	//									   | IfcLinearPlanElementOccurrence))

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		:	IfcFacilityUsageEnum;

		RStepDelimiter next	= RStepDelimiter.Komma;
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;

		// Required, but on a failed parse Enum.TryParse leaves usageType at 0.
		if (rs.reader.ReadNextEnum(
			RStepOccurrence.Required, next, out string value))
				Enum.TryParse(value, out usageType);
	}

	public override void TransferData(IfcTransfer ts)
	{
		// A direct top-level call writes nothing, because opening the record is left to
		// subclasses.
		if (ts.nesting == 0)
			return;

		base.TransferData(ts);

		// The 0 value is skipped only when IgnoreEnumsNotSet is true.
		if (!ts.IgnoreEnumsNotSet() || usageType != 0)
			ts.AddEnum("UsageType", usageType.ToString("G"));
	}
}
}

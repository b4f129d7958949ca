/*
 * Adds an optional PredefinedType to IfcFacilityPart and is the class that opens and closes its
 * transfer record. ReadStep raises nesting so the base's UsageType ends with a comma, then reads
 * PredefinedType last. TransferData starts the entity at nesting 0 and raises ts.nesting so
 * IfcFacilityPart.TransferData writes UsageType. It then writes PredefinedType and ends the
 * entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcFacilityPartCommon : IfcFacilityPart
{
// --- THIS ENTITY ---

	private Enums.IfcFacilityPartCommonTypeEnum		predefinedType;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugEnum(predefinedType.ToString("G"),	ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACILITYPARTCOMMON"; }

// --- PROPERTIES ---

	public Enums.IfcFacilityPartCommonTypeEnum	PredefinedType
		{ get { return predefinedType; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFacilityPartCommon

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		:	IfcFacilityPartCommonTypeEnum;

		RStepDelimiter next	= RStepDelimiter.Komma;
		// For example, read directly at nesting 0, PredefinedType ends the record with KommaParen.
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;

		// An unmatched enum name leaves predefinedType at 0.
		if (rs.reader.ReadNextEnum(
			RStepOccurrence.Optional, next, out string value))
				Enum.TryParse(value, out predefinedType);
	}

	public override void TransferData(IfcTransfer ts)
	{
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		// IfcFacilityPart.TransferData returns at nesting 0, so this raise is what lets UsageType
		// be written.
		ts.nesting++;

		base.TransferData(ts);

		ts.nesting--;

		// With IgnoreEnumsNotSet true and a value of 0, PredefinedType is left out.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		// Attached data goes out before EntityEnd, and only from the outermost call.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}

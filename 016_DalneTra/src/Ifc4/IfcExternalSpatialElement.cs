/*
 * Adds a PredefinedType enumeration on top of IfcExternalSpatialStructureElement. It reads the
 * enum last, prints it in DoDebug and writes it in TransferData. TransferData is where this
 * class's record is opened and closed. Raising ts.nesting before the base call lets
 * IfcExternalSpatialStructureElement.TransferData pass its nesting-0 check and transfer the
 * inherited attributes.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExternalSpatialElement : IfcExternalSpatialStructureElement
{
// --- THIS ENTITY ---

	private Enums.IfcExternalSpatialElementTypeEnum		predefinedType;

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
		{ return "IFCEXTERNALSPATIALELEMENT"; }

// --- PROPERTIES ---

	public Enums.IfcExternalSpatialElementTypeEnum	PredefinedType
		{ get { return predefinedType; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExternalSpatialElement

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//	:	IfcExternalSpatialElementTypeEnum;

		RStepDelimiter next	= RStepDelimiter.Komma;
		// The enum is the record's last attribute when read at nesting 0.
		if (rs.reader.nesting == 0)
			next	= RStepDelimiter.KommaParen;

		// Enum.TryParse sets predefinedType to 0 when the text does not match a member, so an
		// unknown value reads the same as an unset one.
		if (rs.reader.ReadNextEnum(
			RStepOccurrence.Optional, next, out string value))
				Enum.TryParse(value, out predefinedType);
	}

	public override void TransferData(IfcTransfer ts)
	{
		// Only the outermost call starts the entity, and a false return from EntityBegin stops the
		// transfer.
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;

		base.TransferData(ts);

		ts.nesting--;

		// With IgnoreEnumsNotSet true, a value of 0 (unset or unparsed) is left out.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		// Back at nesting 0 this call owns the record: it adds attached data and then ends the
		// entity.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}

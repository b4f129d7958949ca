/*
 * Holds a named set of property references, read from a STEP record and passed on to a transfer
 * target. ReadStep raises the reader's nesting around the base call, so the base never closes the
 * record and this class reads Name, Description and the required property list last. DoDebug
 * prints base attributes first, then these. TransferData emits Name and Description and then
 * transfers each referenced property entity looked up in ifcDB. It uses ts.nestingProperty as a
 * guard against re-entering this method.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExtendedProperties : IfcPropertyAbstraction
{
// --- THIS ENTITY ---

	private IfcIdentifier			name;
	private IfcText					description;
	private SetOf_IfcProperty_1_n	properties;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		// Raising nesting for the base call makes its trailer check see a non-zero value, so only
		// the outermost DoDebug prints " ... ".
		base.DoDebug(ref ds);
		ds.nesting--;

		IfcType.DebugType(name,			ref ds.firstAttrib);
		IfcType.DebugType(description,	ref ds.firstAttrib);

		// The list elements get their own separator flag, kept apart from ds.firstAttrib, which
		// tracks the entity's attributes.
		bool firstAttrib	= true;
		if (DebugListOpen(Properties, ref ds.firstAttrib))
		{
			foreach (var p in Properties)
				DebugIfcId(p, ref firstAttrib);

			// Closes the list only when DebugListOpen reported it opened one.
			Console.Write(")");
		}

		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTENDEDPROPERTIES"; }

// --- PROPERTIES ---

	public IfcIdentifier			Name
		{ get { return name; } }

	public IfcText					Description
		{ get { return description; } }

	public SetOf_IfcProperty_1_n	Properties
		{ get { return properties; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExtendedProperties

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//	[ ] :							IfcIdentifier;
	//	[ ] :							IfcText;
	//	    :	SET [1:?] OF			IfcProperty;

		RStepDelimiter next	= RStepDelimiter.Komma;

		// Name and Description are optional; when ReadNextAttrib returns false the field stays
		// null.
		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Optional, next, out string value))
				name	= new IfcIdentifier(value);

		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Optional, next, out value))
				description	= new IfcText(value);

		// beginning of parameter list
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;
		// At nesting 0 the list is the record's last attribute, so next becomes KommaParen for
		// both ReadListBegin and ReadListEnd.
		if (rs.reader.ReadListBegin(
			RStepOccurrence.Required, next))
		{
			// A new set is created only when the list begins, so Properties is null if
			// ReadListBegin fails.
			properties		= new SetOf_IfcProperty_1_n();

			bool stop	= false;
			while (!stop)
			{
				// end is reached with KommaParen;
				// subsequent attributes aren't expected
				// (no recoverable situation for invalid data)
				if (IfcEntity.ReadIfcId(
					rs, RStepOccurrence.Optional,
					RStepDelimiter.KommaParen, out IfcId? ifcId, ref stop))
						properties.Add(ifcId);
			}

			// end of parameter list
			rs.reader.ReadListEnd(next);
		}
	}

	public override void TransferData(IfcTransfer ts)
	{
		// A value of 0 means a property transfer is already in progress.
		if (ts.nestingProperty == 0)
			return;

		base.TransferData(ts);

		IfcBase.TypeTransferData(ts, name,			"Name");
		IfcBase.TypeTransferData(ts, description,	"Description");

		if (properties != null)
		{
			// While property entities transfer, nestingProperty is 0, so an IfcExtendedProperties
			// reached through them returns at the first check instead of recursing. Afterwards it
			// is set to -1, which is non-zero and lets later calls through.
			ts.nestingProperty	= 0;
			foreach (var p in Properties)
			{
				var ifcEntity	= ifcDB.GetEntity(p.DbId);
				// An id with no entity in ifcDB gives null and is skipped.
				ifcEntity?.TransferData(ts);
			}
			ts.nestingProperty	= -1;
		}
	}
}
}

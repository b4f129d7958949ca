/*
 * Reads and prints three optional attributes (Location, Identification, Name) in that order.
 * ReadStep neither calls the base nor changes nesting, so a subclass that calls it without raising
 * nesting reads it as a complete record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExternalReference : IfcEntity
{
// --- THIS ENTITY ---

	private IfcURIReference		location;
	private IfcIdentifier		identification;
	private IfcLabel			name;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		IfcType.DebugType(location,			ref ds.firstAttrib);
		IfcType.DebugType(identification,	ref ds.firstAttrib);
		IfcType.DebugType(name,				ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTERNALREFERENCE"; }

// --- PROPERTIES ---

	public IfcURIReference		Location
		{ get { return location; } }
		
	public IfcIdentifier		Identification
		{ get { return identification; } }

	public IfcLabel				Name
		{ get { return name; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExternalReference

	// [ ] :	IfcURIReference;
	// [ ] :	IfcIdentifier;
	// [ ] :	IfcLabel;

		RStepDelimiter next	= RStepDelimiter.Komma;

		// Each attribute is optional; a false return from ReadNextAttrib leaves that field null.
		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Optional, next, out string value))
				location		= new IfcURIReference(value);

		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Optional, next, out value))
				identification	= new IfcIdentifier(value);

		// Name is the record's last attribute only when this class is read at nesting 0. That is
		// the case when IfcExternallyDefinedHatchStyle calls it directly, so there Name ends with
		// KommaParen; under a raised nesting it ends with a plain comma.
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;

		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Optional, next, out value))
				name			= new IfcLabel(value);
	}
}
}

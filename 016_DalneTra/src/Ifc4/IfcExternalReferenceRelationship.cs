/*
 * Links one external reference entity to a set of resource objects. ReadStep raises nesting for
 * the base relationship attributes, then reads the required reference id and the required list.
 * Each list element is read by ReadIfcIdOrNamedType and wrapped in an IfcResourceObjectSelect.
 * GetRelatingReference resolves the stored id through ifcDB. DoDebug prints the reference and then
 * the list, using DebugSelect for each element.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExternalReferenceRelationship :
	IfcResourceLevelRelationship
{
// --- THIS ENTITY ---

	private IfcId								relatingReference;
	private SetOf_IfcResourceObjectSelect_1_n	relatedResourceObjects;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugIfcId(relatingReference,	ref ds.firstAttrib);

		// Separator state for the list elements, kept apart from the entity's own ds.firstAttrib.
		bool firstAttrib	= true;
		if (DebugListOpen(RelatedResourceObjects, ref ds.firstAttrib))
		{
			foreach (var a in RelatedResourceObjects)
				DebugSelect(a, ref firstAttrib);

			Console.Write(")");
		}

		// At the outermost level this prints ")" and a newline.
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTERNALREFERENCERELATIONSHIP"; }

// --- PROPERTIES ---

	public IfcId	RelatingReference
		{ get { return relatingReference; } }
	
	/// <summary>
	/// Returns null when no reference was read, and also when ifcDB returns no entity or one that
	/// is not an IfcExternalReference, because of the "as" cast.
	/// </summary>
	public IfcExternalReference?	GetRelatingReference()
	{
		if (relatingReference != null)
			return ifcDB.GetEntity(relatingReference.DbId)
				as IfcExternalReference;
		return null;
	}

	public SetOf_IfcResourceObjectSelect_1_n	RelatedResourceObjects
		{ get { return relatedResourceObjects; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExternalReferenceRelationship

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//	    :	IfcExternalReference;
	//	    :	SET [1:?] OF IfcResourceObjectSelect;

		RStepDelimiter next	= RStepDelimiter.Komma;

		// The reference is always followed by the list, so it ends with a plain comma whatever the
		// nesting.
		ReadNextIfcId(rs, RStepOccurrence.Required, next,
			ref relatingReference);

		// beginning of parameter list
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;
		// At nesting 0 the list closes the record, so ReadListBegin and ReadListEnd get
		// KommaParen.
		if (rs.reader.ReadListBegin(
			RStepOccurrence.Required, next))
		{
			relatedResourceObjects	=
				new SetOf_IfcResourceObjectSelect_1_n();

			bool stop	= false;
			while (!stop)
			{
				// end is reached with KommaParen;
				// subsequent attributes aren't expected
				// (no recoverable situation for invalid data)
				if (ReadIfcIdOrNamedType(
					rs, RStepOccurrence.Optional,
					RStepDelimiter.KommaParen, out IfcBase? ifcBase, ref stop))
						relatedResourceObjects.Add(
							new IfcResourceObjectSelect(ifcBase));
			}

			// end of parameter list
			rs.reader.ReadListEnd(next);
		}
	}
}
}

using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/// <summary>
/// Face bounded by a set of face bounds.
/// </summary>
public class IfcFace : IfcTopologicalRepresentationItem
{
// --- THIS ENTITY ---

	private SetOf_IfcFaceBound_1_n	bounds;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		bool firstAttrib	= true;
		if (DebugListOpen(Bounds, ref ds.firstAttrib))
		{
			foreach (var b in Bounds)
				DebugIfcId(b, ref firstAttrib);

			Console.Write(")");
		}

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACE"; }

// --- PROPERTIES ---

	public SetOf_IfcFaceBound_1_n	Bounds
		{ get { return bounds; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFace

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		SET [1:?] OF IfcFaceBound;

		RStepDelimiter next	= RStepDelimiter.Komma;

		// beginning of parameter list
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;
		// The bounds set is required and is the last attribute unless a subtype adds more, as
		// IfcFaceSurface does.
		if (rs.reader.ReadListBegin(
			RStepOccurrence.Required, next))
		{
			// The set is created only if the list begins, so bounds stays null when the list is
			// absent.
			bounds	= new SetOf_IfcFaceBound_1_n();

			bool stop	= false;
			while (!stop)
			{
				// end is reached with KommaParen;
				// subsequent attributes aren't expected
				// (no recoverable situation for invalid data)
				if (IfcEntity.ReadIfcId(
					rs, RStepOccurrence.Optional,
					RStepDelimiter.KommaParen, out IfcId? ifcId, ref stop))
						bounds.Add(ifcId);
			}

			// end of parameter list
			rs.reader.ReadListEnd(next);
		}
	}
}
}

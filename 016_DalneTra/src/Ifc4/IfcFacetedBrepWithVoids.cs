using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
/// <summary>
/// Faceted brep that adds a required set of closed shells as voids.
/// </summary>
public class IfcFacetedBrepWithVoids : IfcFacetedBrep
{
// --- THIS ENTITY ---

	private SetOf_IfcClosedShell_1_n	voids;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		bool firstAttrib	= true;
		if (DebugListOpen(Voids, ref ds.firstAttrib))
		{
			foreach (var v in Voids)
				DebugIfcId(v, ref firstAttrib);

			Console.Write(")");
		}

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACETEDBREPWITHVOIDS"; }

// --- PROPERTIES ---

	public SetOf_IfcClosedShell_1_n	Voids
		{ get { return voids; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFacetedBrepWithVoids
	// SUBTYPE OF						(IfcFacetedBrep);

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		:	SET [1:?] OF			IfcClosedShell;

		RStepDelimiter next				= RStepDelimiter.Komma;

		// beginning of parameter list
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;
		// The voids list comes after the inherited outer shell and closes the entity at nesting 0.
		if (rs.reader.ReadListBegin(
			RStepOccurrence.Required, next))
		{
			// The set is created only if the list begins, so voids stays null when the list is
			// absent.
			voids	= new SetOf_IfcClosedShell_1_n();

			bool stop	= false;
			while (!stop)
			{
				// end is reached with KommaParen;
				// subsequent attributes aren't expected
				// (no recoverable situation for invalid data)
				if (IfcEntity.ReadIfcId(
					rs, RStepOccurrence.Optional,
					RStepDelimiter.KommaParen, out IfcId? ifcId, ref stop))
						voids.Add(ifcId);
			}

			// end of parameter list
			rs.reader.ReadListEnd(next);
		}
	}
}
}

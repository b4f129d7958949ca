using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/// <summary>
/// Surface model made of a set of connected face sets.
/// </summary>
public class IfcFaceBasedSurfaceModel : IfcGeometricRepresentationItem
{
// --- THIS ENTITY ---

	private SetOf_IfcConnectedFaceSet_1_n	fbsmFaces;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		bool firstAttrib	= true;
		if (DebugListOpen(FbsmFaces, ref ds.firstAttrib))
		{
			foreach (var f in FbsmFaces)
				DebugIfcId(f, ref firstAttrib);

			Console.Write(")");
		}
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACEBASEDSURFACEMODEL"; }

// --- PROPERTIES ---

	public SetOf_IfcConnectedFaceSet_1_n	FbsmFaces
		{ get { return fbsmFaces; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFaceBasedSurfaceModel

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		SET [1:?] OF IfcConnectedFaceSet;

		RStepDelimiter next	= RStepDelimiter.Komma;

		// beginning of parameter list
		if (rs.reader.nesting	== 0)
			next	= RStepDelimiter.KommaParen;
		// The face set list is the only attribute, so it closes the entity when this class is read
		// directly.
		if (rs.reader.ReadListBegin(
			RStepOccurrence.Required, next))
		{
			// Stays null when the list does not begin; DebugListOpen and foreach then receive
			// null.
			fbsmFaces	= new SetOf_IfcConnectedFaceSet_1_n();

			bool stop	= false;
			while (!stop)
			{
				// end is reached with KommaParen;
				// subsequent attributes aren't expected
				// (no recoverable situation for invalid data)
				if (IfcEntity.ReadIfcId(
					rs, RStepOccurrence.Optional,
					RStepDelimiter.KommaParen, out IfcId? ifcId, ref stop))
						fbsmFaces.Add(ifcId);
			}

			// end of parameter list
			rs.reader.ReadListEnd(next);
		}
	}
}
}

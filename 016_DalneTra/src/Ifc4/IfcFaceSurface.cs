/*
 * Adds a surface reference and a same-sense flag to IfcFace. ReadStep raises nesting so the
 * inherited bounds list ends with a comma, not KommaParen. It then reads the surface id and the
 * flag, which closes the record at nesting 0. GetFaceSurface resolves the surface through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcFaceSurface : IfcFace
{
// --- THIS ENTITY ---

	private IfcId		faceSurface;
	private IfcBoolean	sameSense;

// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		DebugIfcId(faceSurface,			ref ds.firstAttrib);
		IfcType.DebugType(sameSense,	ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCFACESURFACE"; }

// --- PROPERTIES ---

	public IfcId		FaceSurface
		{ get { return faceSurface; } }

	/// <summary>
	/// Null if unset, or if the entity is missing or is not an IfcSurface.
	/// </summary>
	public IfcSurface?	GetFaceSurface()
	{
		if (faceSurface != null)
			return ifcDB.GetEntity(faceSurface.DbId) as IfcSurface;
		return null;
	}

	public IfcBoolean	SameSense
		{ get { return sameSense; } }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcFaceSurface

		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

	//		IfcSurface;
	//		IfcBoolean;

		RStepDelimiter next;

		next					= RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, next, ref faceSurface);
		// SameSense is last and takes KommaParen only when this class is the outermost reader.
		if (rs.reader.nesting	== 0)
			next				= RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(
			RStepOccurrence.Required, next, out string value))
				sameSense		= new IfcBoolean(value);
	}
}
}

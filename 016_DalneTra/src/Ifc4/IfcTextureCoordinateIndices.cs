using System;
using System.Collections.Generic;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Links textures for definition of the texture coordinate pairs (u,v) of a SURFACE_TEXTURE with their application to a face.
/// </summary>
public class IfcTextureCoordinateIndices : IfcEntity
{
	/// <summary>
	/// List of indices referencing the TextureXYZCoordinates entity.
	/// </summary>
	private ListOf_IfcPositiveInteger_3_n texCoordIndex;
	/// <summary>
	/// Link to the IfcIndexedPolygonalFace that is referenced by the triangle indices.
	/// </summary>
	private IfcId texCoordsOf;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Nesting is raised around the base call so the base prints its attributes without closing
		// the line; only the outermost call, at nesting zero, writes the closing parenthesis.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// TexCoordIndex : LIST [ 3 : ? ] OF IfcPositiveInteger;
		Boolean fList1 = true;
		// The list opener is printed only if the list is present; fList1 starts true so the first
		// index gets no leading separator.
		if (DebugListOpen(TexCoordIndex, ref ds.firstAttrib))
		{
			foreach (IfcPositiveInteger item in TexCoordIndex)
			{
				IfcType.DebugType(item, ref fList1);
			}
			Console.Write(")");
		}
		// TexCoordsOf : IfcIndexedPolygonalFace;
		DebugIfcId(texCoordsOf, ref ds.firstAttrib);

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTEXTURECOORDINATEINDICES";
	}
	public ListOf_IfcPositiveInteger_3_n TexCoordIndex { get { return texCoordIndex; } }
	public IfcId TexCoordsOf { get { return texCoordsOf; } }

	public IfcIndexedPolygonalFace GetTexCoordsOf()
	{
		// A missing link gives null, and a link that resolves to some other entity type also gives
		// null through the "as" cast.
		return texCoordsOf == null ? null : ifcDB.GetEntity(texCoordsOf.DbId) as IfcIndexedPolygonalFace;
	}

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// TexCoordIndex : LIST [ 3 : ? ] OF IfcPositiveInteger;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// Every element is read with the KommaParen delimiter, so the loop ends when the reader
		// sets end on the closing parenthesis of the list.
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			texCoordIndex = new ListOf_IfcPositiveInteger_3_n();

			Boolean end = false;
			while (!end)
			{
				if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var uuid, ref end))
				{
					texCoordIndex.Add(	new IfcPositiveInteger(uuid)	);
				}
			}
			rs.reader.ReadListEnd(delim);
		}

		// This class does not bump the reader nesting around a base read, so at the top level the
		// last attribute must also consume the record's closing parenthesis.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		// TexCoordsOf : IfcIndexedPolygonalFace;
		IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref texCoordsOf);
	}
}

}

using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Association of texture vertices with given points of the parent surface.
/// </summary>
public class IfcTextureMap : IfcTextureCoordinate
{
	/// <summary>
	///  Chained list of texture vertices with indices to texture coordinate lists.
	/// </summary>
	private ListOf_IfcTextureVertex_3_n vertices;
	/// <summary>
	/// Link to IfcFace with which the texture map is associated.
	/// </summary>
	private IfcId mappedTo;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// The base texture coordinate prints first; only the outermost call closes the line.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// Vertices : LIST [ 3 : ? ] OF IfcTextureVertex;
		Boolean fList1 = true;
		if (DebugListOpen(Vertices, ref ds.firstAttrib))
		{
			// Vertices are stored as entity ids, not resolved objects, so they are printed as
			// references.
			foreach (IfcId item in Vertices)
			{
				DebugIfcId(item, ref fList1);
			}
			Console.Write(")");
		}
		// MappedTo : IfcFace;
		DebugIfcId(mappedTo, ref ds.firstAttrib);

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTEXTUREMAP";
	}
	public ListOf_IfcTextureVertex_3_n Vertices { get { return vertices; } }
	public IfcId MappedTo { get { return mappedTo; } }

	public IfcFace GetMappedTo()
	{
		// Returns null when no face is linked or when the id resolves to a non-IfcFace entity.
		return mappedTo == null ? null : ifcDB.GetEntity(mappedTo.DbId) as IfcFace;
	}

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// The base attributes are read first, in file order; raising nesting keeps the base from
		// closing the record.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// Vertices : LIST [ 3 : ? ] OF IfcTextureVertex;
		RStepDelimiter delim = RStepDelimiter.Komma;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			vertices = new ListOf_IfcTextureVertex_3_n();

			Boolean end = false;
			while (!end)
			{
				if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var uuid, ref end))
				{
					vertices.Add(	uuid	);
				}
			}
			rs.reader.ReadListEnd(delim);
		}

		// MappedTo is the last attribute, so only it may consume the record's closing parenthesis.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		// MappedTo : IfcFace;
		ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref mappedTo);
	}
}

}

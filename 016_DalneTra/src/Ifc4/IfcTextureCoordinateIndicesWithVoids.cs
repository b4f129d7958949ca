using System;
using System.Collections.Generic;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Links textures for definition of the texture coordinate pairs(u,v) for a SURFACE_TEXTURE with their application to a face including holes.
/// </summary>
public class IfcTextureCoordinateIndicesWithVoids : IfcTextureCoordinateIndices
{
	/// <summary>
	/// List of indices by loop referencing the TextureXYZCoordinates entity.
	/// </summary>
	private ListOf_ListOf_IfcPositiveInteger_1_n_3_n innerTexCoordIndices;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Same nesting rule as the base class: only the outermost DoDebug prints the closing
		// parenthesis.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// InnerTexCoordIndices : LIST [ 1 : ? ] OF LIST [ 3 : ? ] OF IfcPositiveInteger;
		if (DebugListOpen(InnerTexCoordIndices, ref ds.firstAttrib))
		{
			Boolean fList1 = true;
			foreach (var item in InnerTexCoordIndices)
			{
				// The separator is written by hand here because each inner list is wrapped in its
				// own parentheses rather than printed by DebugType.
				if (!fList1) Console.Write(", ");
				fList1 = false;
				Console.Write("(");

				Boolean fList2 = true;
				foreach (var item2 in item)
				{
					IfcType.DebugType(item2, ref fList2);
				}
				Console.Write(")");
			}
			Console.Write(")");
		}

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTEXTURECOORDINATEINDICESWITHVOIDS";
	}
	public ListOf_ListOf_IfcPositiveInteger_1_n_3_n InnerTexCoordIndices { get { return innerTexCoordIndices; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// Raising nesting stops the base ReadStep from switching its last attribute to KommaParen,
		// since the inner index list still follows in the same record.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// InnerTexCoordIndices : LIST [ 1 : ? ] OF LIST [ 3 : ? ] OF IfcPositiveInteger;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// This list is the last attribute, so at the top level its end also closes the record.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			innerTexCoordIndices = new ListOf_ListOf_IfcPositiveInteger_1_n_3_n();

			Boolean end = false;
			while (!end)
			{
				// The outer loop stops unless ReadListEndList reports that another inner list
				// follows; if an inner list fails to open, the loop ends after one pass.
				end = true;
				if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
				{
					var list = new ListOf_IfcPositiveInteger_3_n();

					Boolean end2 = false;
					while (!end2)
					{
						if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var uuid, ref end2))
						{
							list.Add(	new IfcPositiveInteger(uuid)	);
						}
					}
					innerTexCoordIndices.Add(list);

					// Each inner list closes with KommaParen; the return value decides whether the
					// outer loop reads another loop of indices.
					end = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
				}
			}
			rs.reader.ReadListEnd(delim);
		}
	}
}

}

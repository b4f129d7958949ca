using System;
using System.Collections.Generic;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// List of texture coordinate vertices (points) in the Parameter space of a face.
/// </summary>
/// <remarks>
/// NOTE  The list of texture coordinates is referenced by an index representing the individual texture vertex.
/// </remarks>
public class IfcTextureVertexList : IfcPresentationItem
{
	/// <summary>
	/// List of 2D coordinates representing the lists of texture vertices.
	/// </summary>
	private ListOf_ListOf_IfcParameterValue_1_n_2_2 texCoordsList;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Only the outermost call prints the closing parenthesis.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// TexCoordsList : LIST [ 1 : ? ] OF LIST [ 2 : 2 ] OF IfcParameterValue;
		if (DebugListOpen(TexCoordsList, ref ds.firstAttrib))
		{
			Boolean fList1 = true;
			foreach (var item in TexCoordsList)
			{
				// Inner pairs are separated by hand and each pair gets its own parentheses, for
				// example "((0.0, 1.0), (1.0, 1.0))".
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
		return "IFCTEXTUREVERTEXLIST";
	}
	public ListOf_ListOf_IfcParameterValue_1_n_2_2 TexCoordsList { get { return texCoordsList; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// Reading the base first keeps attribute order; nesting stops the base from closing the
		// record.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// TexCoordsList : LIST [ 1 : ? ] OF LIST [ 2 : 2 ] OF IfcParameterValue;
		RStepDelimiter delim = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			texCoordsList = new ListOf_ListOf_IfcParameterValue_1_n_2_2();

			Boolean end = false;
			while (!end)
			{
				// The outer loop ends unless ReadListEndList reports another inner pair follows.
				end = true;
				if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
				{
					var list = new ListOf_IfcParameterValue_2_2();

					Boolean end2 = false;
					while (!end2)
					{
						if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var uuid, ref end2))
						{
							list.Add(	new IfcParameterValue(uuid)	);
						}
					}
					texCoordsList.Add(list);

					// The inner list always closes with KommaParen; the result tells whether more
					// pairs follow.
					end = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
				}
			}
			rs.reader.ReadListEnd(delim);
		}
	}
}

}

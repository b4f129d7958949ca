/*
 * Extends the polygonal face with a list of inner index lists. ReadStep reads the face's own
 * indices through the base class and then this nested list, and DoDebug prints it as parenthesised
 * groups inside an outer list.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcIndexedPolygonalFaceWithVoids : IfcIndexedPolygonalFace
{
	private ListOf_ListOf_IfcPositiveInteger_1_n_3_n innerCoordIndices;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		if (IfcEntity.DebugListOpen(InnerCoordIndices, ref ds.firstAttrib))
		{
			bool first = true;
			foreach (ListOf_IfcPositiveInteger_3_n i in InnerCoordIndices)
			{
				// Separators go between inner groups only, so the first group prints without a
				// leading comma.
				if (!first)
					Console.Write(", ");
				first = false;
				Console.Write('(');
				bool firstItem = true;
				foreach (IfcPositiveInteger j in i)
					IfcType.DebugType(j, ref firstItem);
				Console.Write(')');
			}
			Console.Write(")");
		}
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCINDEXEDPOLYGONALFACEWITHVOIDS";
	}

	public ListOf_ListOf_IfcPositiveInteger_1_n_3_n InnerCoordIndices { get { return innerCoordIndices; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			innerCoordIndices = new();
			bool first = false;
			while (!first)
			{
				// Setting first before each inner list ends the loop if no further inner list
				// starts.
				first = true;
				if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
				{
					ListOf_IfcPositiveInteger_3_n valListOf_IfcPositiveInteger_3_n = new();
					bool innerListEnd = false;
					// innerListEnd turns true at the inner list's closing parenthesis.
					while (!innerListEnd)
					{
						if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string s, ref innerListEnd))
							valListOf_IfcPositiveInteger_3_n.Add(new(s));
					}
					innerCoordIndices.Add(valListOf_IfcPositiveInteger_3_n);
					// The outer loop repeats only while ReadListEndList returns false after an
					// inner list.
					first = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
				}
			}
			// ReadListEnd then consumes the outer list's end with the nesting-dependent delimiter.
			rs.reader.ReadListEnd(delim);
		}
	}
}

/*
 * Polygonal face given as a list of coordinate indices, read as the only attribute after the
 * inherited tessellated-item attributes.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcIndexedPolygonalFace : IfcTessellatedItem
{
	private ListOf_IfcPositiveInteger_3_n coordIndex;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		if (IfcEntity.DebugListOpen(CoordIndex, ref ds.firstAttrib))
		{
			bool first = true;
			foreach (IfcPositiveInteger i in CoordIndex)
				IfcType.DebugType(i, ref first);
			Console.Write(")");
		}
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCINDEXEDPOLYGONALFACE";
	}

	public ListOf_IfcPositiveInteger_3_n CoordIndex { get { return coordIndex; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// The list is this entity's last attribute, so ReadListEnd uses the closing delimiter at
		// the outermost level.
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			coordIndex = new();
			// The loop stops when ReadAttrib sets first at the closing parenthesis; every element
			// is read with comma-or-parenthesis because any of them may be last.
			bool first = false;
			while (!first)
			{
				if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string s, ref first))
					coordIndex.Add(new(s));
			}
			rs.reader.ReadListEnd(delim);
		}
	}
}

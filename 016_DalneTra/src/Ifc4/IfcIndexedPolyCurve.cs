/*
 * Indexed poly curve that points to a Cartesian point list by id, with an optional list of segment
 * selections and an optional self-intersect flag, read in that order after the inherited
 * bounded-curve attributes.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcIndexedPolyCurve : IfcBoundedCurve
{
	private IfcId points;
	/// <summary>
	/// Stays null unless an optional list was present in the record.
	/// </summary>
	private ListOf_IfcSegmentIndexSelect_1_n? segments;
	private IfcBoolean? selfIntersect;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		DebugIfcId(points, ref ds.firstAttrib);
		if (IfcEntity.DebugListOpen(Segments, ref ds.firstAttrib))
		{
			bool firstItem = true;
			foreach (IfcSegmentIndexSelect i in Segments)
				DebugSelect(i, ref firstItem);
			Console.Write(")");
		}
		IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCINDEXEDPOLYCURVE";
	}

	public IfcId Points { get { return points; } }

	public IfcCartesianPointList? GetPoints()
	{
		if (points != null)
			return ifcDB.GetEntity(points.DbId) as IfcCartesianPointList;
		return null;
	}

	public ListOf_IfcSegmentIndexSelect_1_n? Segments { get { return segments; } }

	public IfcBoolean? SelfIntersect { get { return selfIntersect; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref points);
		// The segment list is never last, so it ends with a plain comma whatever the nesting.
		if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
		{
			segments = new();
			bool first = false;
			while (!first)
			{
				// Each segment may be an id or a named type value; the returned selection is
				// wrapped in a new list element.
				if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase? selection, ref first))
					segments.Add(new(selection));
			}
			rs.reader.ReadListEnd(delim);
		}
		// selfIntersect is the final attribute, so only here can the outermost call switch to
		// comma-or-parenthesis.
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string s))
			selfIntersect = new(s);
	}
}

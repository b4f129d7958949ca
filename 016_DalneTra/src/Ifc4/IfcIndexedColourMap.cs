/*
 * Colour map for a tessellated face set: it references the face set and a colour list by id, may
 * carry an opacity, and stores a list of colour indices. ReadStep reads these four in order after
 * the inherited attributes, and the Get methods resolve the ids through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcIndexedColourMap : IfcPresentationItem
{
	private IfcId mappedTo;
	private IfcNormalisedRatioMeasure? opacity;
	private IfcId colours;
	/// <summary>
	/// Allocated only when the list start is found during ReadStep, so it stays null until such a
	/// read.
	/// </summary>
	private ListOf_IfcPositiveInteger_1_n colourIndex;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		DebugIfcId(mappedTo, ref ds.firstAttrib);
		IfcType.DebugType(opacity, ref ds.firstAttrib);
		DebugIfcId(colours, ref ds.firstAttrib);
		if (IfcEntity.DebugListOpen(ColourIndex, ref ds.firstAttrib))
		{
			bool firstItem = true;
			foreach (IfcPositiveInteger i in ColourIndex)
				IfcType.DebugType(i, ref firstItem);
			Console.Write(")");
		}
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCINDEXEDCOLOURMAP";
	}

	public IfcId MappedTo { get { return mappedTo; } }

	public IfcTessellatedFaceSet? GetMappedTo()
	{
		if (mappedTo != null)
			return ifcDB.GetEntity(mappedTo.DbId) as IfcTessellatedFaceSet;
		return null;
	}

	public IfcNormalisedRatioMeasure? Opacity { get { return opacity; } }

	public IfcId Colours { get { return colours; } }

	/// <summary>
	/// Returns null when no id was read or the referenced entity is not an IfcColourRgbList.
	/// </summary>
	public IfcColourRgbList? GetColours()
	{
		if (colours != null)
			return ifcDB.GetEntity(colours.DbId) as IfcColourRgbList;
		return null;
	}

	public ListOf_IfcPositiveInteger_1_n ColourIndex { get { return colourIndex; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref mappedTo);
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string s))
			opacity = new(s);
		ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref colours);
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			colourIndex = new();
			// first becomes true once ReadAttrib meets the list's closing parenthesis; every item
			// is read with comma-or-parenthesis so that the last index can end the list.
			bool first = false;
			while (!first)
			{
				if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s, ref first))
					colourIndex.Add(new(s));
			}
			rs.reader.ReadListEnd(delim);
		}
	}
}

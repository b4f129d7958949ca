/*
 * Reads, prints and exposes an open cross-section profile, in this order after the profile base
 * attributes: a boolean, two required lists of widths and slopes, an optional list of tags and an
 * optional point reference. Each list follows the same pattern: it is opened, filled element by
 * element until the reader flags the end, then closed with the outer delimiter. The point
 * reference comes last, so it alone switches to the closing delimiter at top level. GetOffsetPoint
 * resolves that reference through the entity database.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOpenCrossProfileDef :IfcProfileDef 
{
	private IfcBoolean horizontalWidths;
	private ListOf_IfcNonNegativeLengthMeasure_1_n widths;
	private ListOf_IfcPlaneAngleMeasure_1_n slopes;
	private ListOf_IfcLabel_2_n tags;
	private IfcId offsetPoint;
	// derived: -------------

	//_fx RM E ListOf_IfcNonNegativeLengthMeasure_1_n
	//_fx RM E ListOf_IfcPlaneAngleMeasure_1_n
	//_fx RM E ListOf_IfcLabel_2_n
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcType.DebugType(horizontalWidths, ref ds.firstAttrib);
		bool first = true;
		if(IfcEntity.DebugListOpen(this.Widths, ref ds.firstAttrib))
		{
			foreach(IfcNonNegativeLengthMeasure attrib in this.Widths)
			{
				IfcType.DebugType(attrib, ref first);
			}
			Console.Write(")");
		}
		// Reset between lists so each list's element printing starts fresh instead of carrying
		// over state from the previous list.
		first = true;
		if(IfcEntity.DebugListOpen(this.Slopes, ref ds.firstAttrib))
		{
			foreach(IfcPlaneAngleMeasure attrib in this.Slopes)
			{
				IfcType.DebugType(attrib, ref first);
			}
			Console.Write(")");
		}
		first = true;
		if(IfcEntity.DebugListOpen(this.Tags, ref ds.firstAttrib))
		{
			foreach(IfcLabel attrib in this.Tags)
			{
				IfcType.DebugType(attrib, ref first);
			}
			Console.Write(")");
		}
		DebugIfcId(offsetPoint, ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCOPENCROSSPROFILEDEF";  }
	/* IfcBoolean */
	public IfcBoolean HorizontalWidths { get { return this.horizontalWidths; }}
	/* ListOf_IfcNonNegativeLengthMeasure_1_n */
	public ListOf_IfcNonNegativeLengthMeasure_1_n Widths { get { return this.widths; }}
	/* ListOf_IfcPlaneAngleMeasure_1_n */
	public ListOf_IfcPlaneAngleMeasure_1_n Slopes { get { return this.slopes; }}
	/* ListOf_IfcLabel_2_n */
	public ListOf_IfcLabel_2_n Tags { get { return this.tags; }}
	/* IfcCartesianPoint */
	public IfcId OffsetPoint { get { return this.offsetPoint; }}
	/// <summary>
	/// Null when no point id was read, or when the stored id resolves to something other than a
	/// Cartesian point.
	/// </summary>
	public IfcCartesianPoint GetOffsetPoint() { if(this.offsetPoint != null) { return (this.ifcDB.GetEntity(this.offsetPoint.DbId)) as IfcCartesianPoint; } return null;}
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		string buffer;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.horizontalWidths = new IfcBoolean(buffer);
		}

		if(rs.reader.ReadListBegin(RStepOccurrence.Required, comma))
		{
			this.widths = new ListOf_IfcNonNegativeLengthMeasure_1_n();
			bool listEnd = false;
			while(! listEnd)
			{
				// Element reads use the list delimiter, so widths only grows on reads that return
				// true; the loop exits once listEnd is set.
				if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out buffer, ref listEnd))
				{
					this.widths.Add(new IfcNonNegativeLengthMeasure(buffer));
				}

			}
			rs.reader.ReadListEnd(comma);
		}

		if(rs.reader.ReadListBegin(RStepOccurrence.Required, comma))
		{
			this.slopes = new ListOf_IfcPlaneAngleMeasure_1_n();
			bool listEnd = false;
			while(! listEnd)
			{
				if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out buffer, ref listEnd))
				{
					this.slopes.Add(new IfcPlaneAngleMeasure(buffer));
				}

			}
			rs.reader.ReadListEnd(comma);
		}

		// Unlike widths and slopes, the tags list is optional. When ReadListBegin reports it
		// absent, the loop is skipped and tags keeps its default.
		if(rs.reader.ReadListBegin(RStepOccurrence.Optional, comma))
		{
			this.tags = new ListOf_IfcLabel_2_n();
			bool listEnd = false;
			while(! listEnd)
			{
				if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out buffer, ref listEnd))
				{
					this.tags.Add(new IfcLabel(buffer));
				}

			}
			rs.reader.ReadListEnd(comma);
		}

		// The optional offset point is the last attribute, so at top level its read carries the
		// closing delimiter.
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		IfcEntity.ReadNextIfcId(rs,RStepOccurrence.Optional, comma, ref this.offsetPoint);
	}
}

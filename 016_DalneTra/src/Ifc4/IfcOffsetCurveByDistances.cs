/*
 * Reads and prints an offset curve defined by a required list of point references and an optional
 * tag, both read after the inherited basis curve.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOffsetCurveByDistances :IfcOffsetCurve 
{
	private ListOf_IfcPointByDistanceExpression_1_n offsetValues;
	private IfcLabel tag;
	// derived: -------------

	//_fx RM E ListOf_IfcPointByDistanceExpression_1_n
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// Fresh flag for this list's elements, kept apart from ds.firstAttrib, which tracks the
		// entity's attributes.
		bool first = true;
		if(IfcEntity.DebugListOpen(this.OffsetValues, ref ds.firstAttrib))
		{
			foreach(IfcId entId in this.OffsetValues)
			{
				DebugIfcId(entId, ref first);
			}
			Console.Write(")");
		}
		IfcType.DebugType(tag, ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() { return "IFCOFFSETCURVEBYDISTANCES";  }
	/* ListOf_IfcPointByDistanceExpression_1_n */
	public ListOf_IfcPointByDistanceExpression_1_n OffsetValues { get { return this.offsetValues; }}
	/* IfcLabel */
	public IfcLabel Tag { get { return this.tag; }}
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
		// Elements are read one by one with the list delimiter until the reader sets listEnd. Only
		// reads that return true are added. The list is closed with the plain comma because the
		// tag still follows.
		if(rs.reader.ReadListBegin(RStepOccurrence.Required, comma))
		{
			this.offsetValues = new ListOf_IfcPointByDistanceExpression_1_n();
			bool listEnd = false;
			while(!listEnd)
			{
				if(IfcEntity.ReadIfcId(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref listEnd))
				{
	 				this.offsetValues.Add(id);
				}
			}
			rs.reader.ReadListEnd(comma);
		}

		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		// The tag is optional; if absent, the field keeps its default. It is the attribute that
		// takes the closing delimiter at top level.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, comma, out buffer))
		{
			this.tag = new IfcLabel(buffer);
		}
	}
}

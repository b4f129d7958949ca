/*
 * Reads, prints and exposes a planar offset curve's distance and self-intersection flag, which
 * follow the basis curve read by the base class.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOffsetCurve2D :IfcOffsetCurve 
{
	private IfcLengthMeasure distance;
	private IfcLogical selfIntersect;
	// derived: -------------

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcType.DebugType(distance, ref ds.firstAttrib);
		IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCOFFSETCURVE2D";  }
	/* IfcLengthMeasure */
	public IfcLengthMeasure Distance { get { return this.distance; }}
	/* IfcLogical */
	public IfcLogical SelfIntersect { get { return this.selfIntersect; }}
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
		// Distance is never the last attribute, so it always takes the plain comma delimiter.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.distance = new IfcLengthMeasure(buffer);
		}

		// Only when this class is the outermost reader does the final attribute take the closing
		// delimiter; when nested it keeps the plain comma.
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.selfIntersect = new IfcLogical(buffer);
		}
	}
}

/*
 * Reads, prints and exposes a spatial offset curve: a distance, a self-intersection flag and a
 * reference to a direction entity, all following the inherited basis curve.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOffsetCurve3D :IfcOffsetCurve 
{
	private IfcLengthMeasure distance;
	private IfcLogical selfIntersect;
	private IfcId refDirection;
	// derived: -------------

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcType.DebugType(distance, ref ds.firstAttrib);
		IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
		DebugIfcId(refDirection, ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCOFFSETCURVE3D";  }
	/* IfcLengthMeasure */
	public IfcLengthMeasure Distance { get { return this.distance; }}
	/* IfcLogical */
	public IfcLogical SelfIntersect { get { return this.selfIntersect; }}
	/* IfcDirection */
	public IfcId RefDirection { get { return this.refDirection; }}
	/// <summary>
	/// Returns null when no direction id is stored or when the referenced entity is not a
	/// direction.
	/// </summary>
	public IfcDirection GetRefDirection() { if(this.refDirection != null) { return (this.ifcDB.GetEntity(this.refDirection.DbId)) as IfcDirection; } return null;}
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		// Top-level trace: nesting goes from 0 to 1 here, and the base raises it to 2 for its own
		// base. The basis curve is therefore read at nesting 1 with a plain comma. Back at 0, only
		// refDirection gets the closing delimiter.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		string buffer;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.distance = new IfcLengthMeasure(buffer);
		}

		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.selfIntersect = new IfcLogical(buffer);
		}

		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		IfcEntity.ReadNextIfcId(rs,RStepOccurrence.Required, comma, ref this.refDirection);
	}
}

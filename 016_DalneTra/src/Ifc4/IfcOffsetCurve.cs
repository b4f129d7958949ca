/*
 * Holds the one attribute shared by offset curves, a reference to the curve being offset. It is
 * read after the inherited curve attributes, and subclasses read their own attributes after it.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOffsetCurve :IfcCurve 
{
	private IfcId basisCurve;
	// derived: -------------

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(basisCurve, ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(" ... ");
	}

	public override string TypeString() { return "IFCOFFSETCURVE";  }
	/* IfcCurve */
	public IfcId BasisCurve { get { return this.basisCurve; }}
	/// <summary>
	/// Resolves the stored id through the entity database. It yields null when no id was read, or
	/// when the referenced entity is not a curve, since the cast uses as.
	/// </summary>
	public IfcCurve GetBasisCurve() { if(this.basisCurve != null) { return (this.ifcDB.GetEntity(this.basisCurve.DbId)) as IfcCurve; } return null;}
	// IfcCurve:-----------
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}

		IfcEntity.ReadNextIfcId(rs,RStepOccurrence.Required, comma, ref this.basisCurve);
	}
}

/*
 * Reads, prints and exposes an edge that refers to another edge plus a boolean orientation, read
 * after the base edge attributes.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOrientedEdge :IfcEdge 
{
	private IfcId edgeElement;
	private IfcBoolean orientation;
	// derived: -------------

	//_fx RM E IfcBoolean
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(edgeElement, ref ds.firstAttrib);
		IfcType.DebugType(orientation, ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCORIENTEDEDGE";  }
	/* IfcEdge */
	public IfcId EdgeElement { get { return this.edgeElement; }}
	/// <summary>
	/// Null when no edge id was read, or when the referenced entity is not an edge.
	/// </summary>
	public IfcEdge GetEdgeElement() { if(this.edgeElement != null) { return (this.ifcDB.GetEntity(this.edgeElement.DbId)) as IfcEdge; } return null;}
	/* IfcBoolean */
	public IfcBoolean Orientation { get { return this.orientation; }}
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		// The edge reference is required and never last, so it keeps the plain comma.
		IfcEntity.ReadNextIfcId(rs,RStepOccurrence.Required, comma, ref this.edgeElement);
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		string buffer;
		// Orientation is the last attribute; at top level it consumes the closing delimiter.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.orientation = new IfcBoolean(buffer);
		}
	}
}

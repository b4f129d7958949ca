/*
 * Outer boundary curve record with no attributes of its own; it supplies its type name and ends
 * the debug line at the outermost level.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOuterBoundaryCurve :IfcBoundaryCurve 
{

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() { return "IFCOUTERBOUNDARYCURVE";  }
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
	    // Nesting is not raised, so the base reader treats its own final attribute as the record's
	    // last.
	    base.ReadStep(rs);
	}
}

/*
 * Standard-case opening that adds no attributes. Reading passes straight to the base, while
 * transfer wraps the inherited data in an entity under its own type name.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOpeningStandardCase :IfcOpeningElement 
{

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() { return "IFCOPENINGSTANDARDCASE";  }
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
	    // No nesting change, so at top level the base's enum read takes the closing delimiter.
	    base.ReadStep(rs);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if(ts.nesting == 0)
		{
			if(! ts.EntityBegin(this.TypeString())) { return;}
		}
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if(ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

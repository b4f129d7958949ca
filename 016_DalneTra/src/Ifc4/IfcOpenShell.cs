/*
 * Open shell record with no attributes of its own; it only adds its type name and closes the debug
 * line at the outermost level.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOpenShell :IfcConnectedFaceSet 
{

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() { return "IFCOPENSHELL";  }
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
	    // Nesting is left unchanged so that, at top level, the base class's last attribute is read
	    // with the closing delimiter.
	    base.ReadStep(rs);
	}
}

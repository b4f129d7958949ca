/*
 * A plane with no attributes of its own.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPlane : IfcElementarySurface {
public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPLANE";
}

public override void ReadStep(IfcReadStruct rs) {
	// Nesting is not raised here, so the base reads as the outermost class and ends the record.
	base.ReadStep(rs);
}}

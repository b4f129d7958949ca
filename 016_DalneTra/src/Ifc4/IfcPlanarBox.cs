/*
 * A planar extent positioned by an axis placement select, read after the inherited sizes.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPlanarBox : IfcPlanarExtent {
private IfcAxis2Placement placement;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	DebugSelect(placement, ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPLANARBOX";
}

public IfcAxis2Placement Placement => placement;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	// The placement is read as an IfcBase, which may be an id or a named type, and then wrapped in
	// the IfcAxis2Placement select.
	if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase val))
		placement = new IfcAxis2Placement(val);
}}

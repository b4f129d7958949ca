/*
 * Two required length measures, size in X and size in Y, read after the inherited representation
 * item fields.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPlanarExtent : IfcGeometricRepresentationItem {
private IfcLengthMeasure sizeInX;
private IfcLengthMeasure sizeInY;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	IfcType.DebugType(sizeInX, ref ds.firstAttrib);
	IfcType.DebugType(sizeInY, ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPLANAREXTENT";
}

public IfcLengthMeasure SizeInX => sizeInX;

public IfcLengthMeasure SizeInY => sizeInY;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var val))
		sizeInX = new IfcLengthMeasure(val);
	// SizeInY uses KommaParen only when this is the outermost class; a subclass such as
	// IfcPlanarBox raises nesting so that its own placement can follow.
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val))
		sizeInY = new IfcLengthMeasure(val);
}}

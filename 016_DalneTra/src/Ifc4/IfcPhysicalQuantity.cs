/*
 * Base for quantities: a required name label and an optional description text, read in that order.
 * Its TransferData writes only Description, and only when a subclass has raised nestingProperty
 * above 0; at level 0 it does nothing.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPhysicalQuantity : IfcEntity {
private IfcLabel name;
private IfcText description;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	IfcType.DebugType(name, ref ds.firstAttrib);
	IfcType.DebugType(description, ref ds.firstAttrib);
	// At top level the debug line ends with " ... " rather than the closing parenthesis that other
	// types here print.
	if (ds.nesting == 0)
		System.Console.WriteLine(" ... ");
}

public override string TypeString()
{
	return "IFCPHYSICALQUANTITY";
}

public IfcLabel Name => name;

public IfcText Description => description;

public override void ReadStep(IfcReadStruct rs) {
	var delim = RStepDelimiter.Komma;
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var val))
		name = new IfcLabel(val);
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val))
		description = new IfcText(val);
}

public override void TransferData(IfcTransfer ts)
{
	if (ts.nestingProperty == 0)
		return;
	base.TransferData(ts);
	IfcBase.TypeTransferData(ts, description, "Description");
}}

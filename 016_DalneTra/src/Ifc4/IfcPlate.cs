/*
 * A plate element with an optional predefined type enum, read after its base element fields and
 * exported as PredefinedType.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPlate : IfcBuiltElement {
private DalneTra.Ifc4.Enums.IfcPlateTypeEnum predefinedType;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPLATE";
}

public DalneTra.Ifc4.Enums.IfcPlateTypeEnum PredefinedType => predefinedType;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	// An absent value leaves the field at its default; a value that fails to parse sets it to the
	// enum's zero value.
	if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out var val))
		System.Enum.TryParse(val, out predefinedType);
}

public override void TransferData(IfcTransfer ts) {
	// Only a call at level 0 starts the entity, and a false EntityBegin skips all output for it.
	if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		return;
	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;
	if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcPlateTypeEnum.NOTDEFINED)
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
	if (ts.nesting == 0)
	{
		TransferAttached(ts);
		ts.EntityEnd();
	}
}}

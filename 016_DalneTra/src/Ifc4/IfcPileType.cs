/*
 * A pile type with one required predefined type enum after the inherited fields, following the
 * same read, debug and transfer pattern as IfcPile.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPileType : IfcDeepFoundationType {
private DalneTra.Ifc4.Enums.IfcPileTypeEnum predefinedType;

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
	return "IFCPILETYPE";
}

public DalneTra.Ifc4.Enums.IfcPileTypeEnum PredefinedType => predefinedType;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	// The enum is this class's only attribute, so at top level it is read with KommaParen.
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var val))
		System.Enum.TryParse(val, out predefinedType);
}

public override void TransferData(IfcTransfer ts) {
	if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		return;
	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;
	// The enum is skipped only when IgnoreEnumsNotSet is true and the value is NOTDEFINED.
	if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcPileTypeEnum.NOTDEFINED)
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
	if (ts.nesting == 0)
	{
		TransferAttached(ts);
		ts.EntityEnd();
	}
}}

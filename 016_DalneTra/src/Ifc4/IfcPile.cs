/*
 * A pile element with two optional enum attributes, predefined type and construction type, read
 * after the inherited fields. TransferData opens an entity only at level 0 and lets base classes
 * add their attributes at a raised level. It then adds the enums and, back at level 0, writes
 * attached data and the entity end.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPile : IfcDeepFoundation {
private DalneTra.Ifc4.Enums.IfcPileTypeEnum predefinedType;
private DalneTra.Ifc4.Enums.IfcPileConstructionEnum constructionType;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPILE";
}

public DalneTra.Ifc4.Enums.IfcPileTypeEnum PredefinedType => predefinedType;

public DalneTra.Ifc4.Enums.IfcPileConstructionEnum ConstructionType => constructionType;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out var val))
		System.Enum.TryParse(val, out predefinedType);
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out val))
		System.Enum.TryParse(val, out constructionType);
}

public override void TransferData(IfcTransfer ts) {
	if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		return;
	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;
	// When IgnoreEnumsNotSet is true, a NOTDEFINED value is left out; otherwise the enum is
	// written by its name.
	if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcPileTypeEnum.NOTDEFINED)
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
	if (!ts.IgnoreEnumsNotSet() || constructionType != DalneTra.Ifc4.Enums.IfcPileConstructionEnum.NOTDEFINED)
		ts.AddEnum("ConstructionType", constructionType.ToString("G"));
	if (ts.nesting == 0)
	{
		TransferAttached(ts);
		ts.EntityEnd();
	}
}}

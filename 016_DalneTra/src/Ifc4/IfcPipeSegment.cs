/*
 * A pipe segment with an optional predefined type enum added after its base fields. DoDebug,
 * ReadStep and TransferData each run the base part first with a raised nesting counter, so only
 * the outermost call closes the output.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPipeSegment : IfcFlowSegment {
private DalneTra.Ifc4.Enums.IfcPipeSegmentTypeEnum predefinedType;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	// ToString("G") prints the member name, or the number if the value matches no member.
	DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPIPESEGMENT";
}

public DalneTra.Ifc4.Enums.IfcPipeSegmentTypeEnum PredefinedType => predefinedType;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out var val))
		System.Enum.TryParse(val, out predefinedType);
}

public override void TransferData(IfcTransfer ts) {
	if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		return;
	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;
	// NOTDEFINED is left out only when the transfer is set to ignore unset enums.
	if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcPipeSegmentTypeEnum.NOTDEFINED)
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
	if (ts.nesting == 0)
	{
		TransferAttached(ts);
		ts.EntityEnd();
	}
}}

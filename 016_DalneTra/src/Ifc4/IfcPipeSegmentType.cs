/*
 * A pipe segment type with one required predefined type enum, read after the inherited fields and
 * exported as PredefinedType.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPipeSegmentType : IfcFlowSegmentType {
private DalneTra.Ifc4.Enums.IfcPipeSegmentTypeEnum predefinedType;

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
	return "IFCPIPESEGMENTTYPE";
}

public DalneTra.Ifc4.Enums.IfcPipeSegmentTypeEnum PredefinedType => predefinedType;

public override void ReadStep(IfcReadStruct rs) {
	// Without this increment the base would read its last field with KommaParen, as if it ended
	// the record.
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	// Required here, unlike the optional enum of IfcPipeSegment.
	if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var val))
		System.Enum.TryParse(val, out predefinedType);
}

public override void TransferData(IfcTransfer ts) {
	if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		return;
	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;
	if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcPipeSegmentTypeEnum.NOTDEFINED)
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
	// Attached data and the entity end are written only by the outermost call, after all
	// attributes.
	if (ts.nesting == 0)
	{
		TransferAttached(ts);
		ts.EntityEnd();
	}
}}
